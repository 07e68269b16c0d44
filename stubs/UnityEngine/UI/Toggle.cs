// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.Toggle.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// An on/off control; a change of isOn raises onValueChanged.
    /// </summary>
    public class Toggle : Selectable
    {
        [SerializeField] private bool _isOn;
        [SerializeField] private ToggleEvent _onValueChanged = new ToggleEvent();

        public ToggleEvent onValueChanged { get { return _onValueChanged; } set { _onValueChanged = value; } }

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value)
                {
                    return;
                }
                _isOn = value;
                _onValueChanged.Invoke(value);
            }
        }

        /// <summary>
        /// The event type of onValueChanged.
        /// </summary>
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }
    }
}
