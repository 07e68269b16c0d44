// Stand-in of the Unity engine (not the real engine): UnityEngine.MonoBehaviour.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// The base of scripts: receives the engine's messages, runs coroutines and delayed calls.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _enabledState;
        internal bool _started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Coroutine.Start(this, routine);
        }

        /// <summary>
        /// Calls the method by name after time seconds of scaled time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Runtime.AddInvoke(this, methodName, time);
        }
    }
}
