// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.Button.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// A control that raises onClick when tapped.
    /// </summary>
    public class Button : Selectable
    {
        [SerializeField] private ButtonClickedEvent _onClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return _onClick; } set { _onClick = value; } }

        /// <summary>
        /// The event type of onClick.
        /// </summary>
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }
    }
}
