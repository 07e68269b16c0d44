// Stand-in of the Unity engine (not the real engine): UnityEngine.AudioClip.
namespace UnityEngine
{
    /// <summary>
    /// A sound asset; only its name is kept.
    /// </summary>
    public class AudioClip : Object
    {
    }
}
