// Stand-in of the Unity engine (not the real engine): UnityEngine.Events.UnityAction<T0>.
namespace UnityEngine.Events
{
    /// <summary>
    /// A listener that takes one argument.
    /// </summary>
    public delegate void UnityAction<T0>(T0 arg0);
}
