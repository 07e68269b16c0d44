// Stand-in of the Unity engine (not the real engine): UnityEngine.Events.UnityEvent.
using System;

namespace UnityEngine.Events
{
    /// <summary>
    /// An event without argument, as buttons raise it.
    /// </summary>
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            AddDelegate(call);
        }

        public void Invoke()
        {
            foreach (Delegate listener in GetDelegates())
            {
                ((UnityAction)listener)();
            }
        }
    }
}
