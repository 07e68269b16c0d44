// Stand-in of the Unity engine (not the real engine): UnityEngine.Touch.
namespace UnityEngine
{
    /// <summary>
    /// A finger on the screen, as the host sets it.
    /// </summary>
    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }
}
