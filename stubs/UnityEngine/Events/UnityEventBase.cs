// Stand-in of the Unity engine (not the real engine): UnityEngine.Events.UnityEventBase.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Keeps the listeners of an event; Instantiate gives a copy the same listeners.
    /// </summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> _listeners = new List<Delegate>();

        protected void AddDelegate(Delegate listener)
        {
            _listeners.Add(listener);
        }

        protected Delegate[] GetDelegates()
        {
            return _listeners.ToArray();
        }
    }
}
