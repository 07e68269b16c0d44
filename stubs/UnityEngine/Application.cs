// Stand-in of the Unity engine (not the real engine): UnityEngine.Application.
namespace UnityEngine
{
    /// <summary>
    /// Frame rate setting, quitting (ends the host's run) and opening addresses (logged).
    /// </summary>
    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit()
        {
            Host.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            Host.LastUrl = url;
            Debug.Log("OpenURL: " + url);
        }
    }
}
