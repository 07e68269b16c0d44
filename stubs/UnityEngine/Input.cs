// Stand-in of the Unity engine (not the real engine): UnityEngine.Input.
namespace UnityEngine
{
    /// <summary>
    /// The touches the host has set (Host.SetTouches); they stay until changed.
    /// </summary>
    public static class Input
    {
        internal static Touch[] _touches = new Touch[0];

        public static int touchCount { get { return _touches.Length; } }
        public static Touch[] touches { get { return (Touch[])_touches.Clone(); } }

        public static Touch GetTouch(int index)
        {
            return _touches[index];
        }
    }
}
