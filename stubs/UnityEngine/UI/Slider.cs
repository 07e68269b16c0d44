// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.Slider.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// A control with a value in 0..1; a change of value raises onValueChanged.
    /// </summary>
    public class Slider : Selectable
    {
        [SerializeField] private float _value;
        [SerializeField] private SliderEvent _onValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get { return _onValueChanged; } set { _onValueChanged = value; } }

        public float value
        {
            get { return _value; }
            set
            {
                float clamped = Mathf.Clamp01(value);
                if (_value == clamped)
                {
                    return;
                }
                _value = clamped;
                _onValueChanged.Invoke(clamped);
            }
        }

        /// <summary>
        /// The event type of onValueChanged.
        /// </summary>
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }
    }
}
