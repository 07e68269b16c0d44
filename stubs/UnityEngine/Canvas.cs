// Stand-in of the Unity engine (not the real engine): UnityEngine.Canvas.
namespace UnityEngine
{
    /// <summary>
    /// The root of a UI; draws nothing here.
    /// </summary>
    public class Canvas : Behaviour
    {
    }
}
