// Stand-in of the Unity engine (not the real engine): UnityEngine.TouchPhase.
namespace UnityEngine
{
    /// <summary>
    /// The phase of a finger on the screen.
    /// </summary>
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }
}
