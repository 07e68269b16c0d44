// Stand-in of the Unity engine (not the real engine): UnityEngine.Events.UnityAction.
namespace UnityEngine.Events
{
    /// <summary>
    /// A listener that takes no argument.
    /// </summary>
    public delegate void UnityAction();
}
