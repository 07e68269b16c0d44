// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.Toggle.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// An on/off control; a change of isOn raises onValueChanged, after the group's other toggles
    /// turned off.
    /// </summary>
    public class Toggle : Selectable
    {
        [SerializeField] private bool _isOn;
        [SerializeField] private ToggleEvent _onValueChanged = new ToggleEvent();
        [SerializeField] private ToggleGroup _group;

        public ToggleEvent onValueChanged { get { return _onValueChanged; } set { _onValueChanged = value; } }

        /// <summary>
        /// The group the toggle belongs to; set, the toggle joins it.
        /// </summary>
        public ToggleGroup group
        {
            get { return _group; }
            set
            {
                _group = value;
                _group.Add(this);
            }
        }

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
                if (value && _group != null)
                {
                    _group.NotifyToggleOn(this);
                }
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
