// Stand-in of the Unity engine (not the real engine): UnityEngine.EventSystems.EventTrigger.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Calls its entries' callbacks for pointer events: every finger the host lands on the screen
    /// (Host.Tap) is a pointer-down for each enabled trigger, before the tapped object's own handling.
    /// </summary>
    public class EventTrigger : MonoBehaviour
    {
        private static readonly List<EventTrigger> _enabledTriggers = new List<EventTrigger>();

        public List<Entry> triggers = new List<Entry>();

        private void OnEnable()
        {
            _enabledTriggers.Add(this);
        }

        private void OnDisable()
        {
            _enabledTriggers.Remove(this);
        }

        internal static void PointerDown()
        {
            foreach (EventTrigger trigger in _enabledTriggers.ToArray())
            {
                foreach (Entry entry in trigger.triggers)
                {
                    if (entry.eventID == EventTriggerType.PointerDown)
                    {
                        entry.callback.Invoke(null);
                    }
                }
            }
        }

        /// <summary>
        /// One event the trigger answers and what it calls.
        /// </summary>
        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        /// <summary>
        /// The event type of an entry's callback.
        /// </summary>
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }
    }
}
