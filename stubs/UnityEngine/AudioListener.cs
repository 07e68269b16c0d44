// Stand-in of the Unity engine (not the real engine): UnityEngine.AudioListener.
namespace UnityEngine
{
    /// <summary>
    /// Keeps the global volume.
    /// </summary>
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
