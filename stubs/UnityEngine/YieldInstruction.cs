// Stand-in of the Unity engine (not the real engine): UnityEngine.YieldInstruction.
namespace UnityEngine
{
    /// <summary>
    /// The base of what a coroutine can yield to wait.
    /// </summary>
    public class YieldInstruction
    {
    }
}
