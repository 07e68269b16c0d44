// Stand-in of the Unity engine (not the real engine): UnityEngine.EventSystems.EventTriggerType.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// The pointer events an EventTrigger entry answers; the stand-in delivers pointer-down only.
    /// </summary>
    public enum EventTriggerType
    {
        PointerDown
    }
}
