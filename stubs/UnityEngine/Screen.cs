// Stand-in of the Unity engine (not the real engine): UnityEngine.Screen.
namespace UnityEngine
{
    /// <summary>
    /// The screen's size and density, as the host sets them (Host.SetScreen).
    /// </summary>
    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
        public static float dpi { get; internal set; } = 440f;
        public static int sleepTimeout { get; set; } = -2;

        internal static void Reset()
        {
            width = 1920;
            height = 1080;
            dpi = 440f;
            sleepTimeout = -2;
        }
    }
}
