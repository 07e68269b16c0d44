// Stand-in of the Unity engine (not the real engine): UnityEngine.Events.UnityEvent<T0>.
using System;

namespace UnityEngine.Events
{
    /// <summary>
    /// An event with one argument, as toggles and sliders raise it.
    /// </summary>
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            AddDelegate(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate listener in GetDelegates())
            {
                ((UnityAction<T0>)listener)(arg0);
            }
        }
    }
}
