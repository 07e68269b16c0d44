// Stand-in of the Unity engine (not the real engine): UnityEngine.EventSystems.BaseEventData.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// The data an event trigger hands its listeners; the stand-in carries none.
    /// </summary>
    public class BaseEventData
    {
    }
}
