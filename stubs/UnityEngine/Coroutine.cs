// Stand-in of the Unity engine (not the real engine): UnityEngine.Coroutine and the coroutine runner.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A running coroutine. It is stepped once a frame after Update, and stops when its object is
    /// deactivated or destroyed.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        private static readonly List<Coroutine> _running = new List<Coroutine>();

        private readonly MonoBehaviour _owner;
        private readonly IEnumerator _routine;
        private bool _done;
        private Coroutine _waiter;
        private Coroutine _awaited;
        private AsyncOperation _operation;
        private int _resumeFrame;
        private double _resumeTime;
        private double _resumeRealtime;

        private Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _routine = routine;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("Coroutine continue failure: the routine is null.");
                return null;
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(owner, routine);
            _running.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in _running)
            {
                if (coroutine._owner == owner)
                {
                    coroutine._done = true;
                }
            }
        }

        internal static void StepAll()
        {
            for (int i = 0; i < _running.Count; i++)
            {
                Coroutine coroutine = _running[i];
                if (!coroutine._done && coroutine.IsReady())
                {
                    coroutine.Step();
                }
            }
            _running.RemoveAll(coroutine => coroutine._done);
        }

        internal static void Reset()
        {
            _running.Clear();
        }

        private bool IsReady()
        {
            return _awaited == null && Time.frameCount > _resumeFrame
                && (_operation == null || _operation.isDone)
                && Time._time >= _resumeTime && Time._unscaledTime >= _resumeRealtime;
        }

        /// <summary>
        /// Runs the routine up to its next yield and notes what that yield waits for.
        /// </summary>
        private void Step()
        {
            bool more;
            try
            {
                more = _routine.MoveNext();
            }
            catch (Exception e)
            {
                Messages.LogException(e);
                more = false;
            }
            if (_done)
            {
                return;
            }
            if (!more)
            {
                _done = true;
                if (_waiter != null && !_waiter._done)
                {
                    _waiter._awaited = null;
                    _waiter.Step();
                }
                return;
            }
            object current = _routine.Current;
            _resumeFrame = Time.frameCount;
            _resumeTime = 0;
            _resumeRealtime = 0;
            _operation = current as AsyncOperation;
            // Any other yielded value, WaitForEndOfFrame included, only holds the routine until
            // the next frame's step in this stub, unlike Unity, which resumes a WaitForEndOfFrame
            // later in the same frame, after rendering.
            if (current is WaitForSeconds wait)
            {
                _resumeTime = Time._time + wait._seconds;
            }
            else if (current is WaitForSecondsRealtime realtime)
            {
                _resumeRealtime = Time._unscaledTime + realtime.waitTime;
            }
            else if (current is IEnumerator nested)
            {
                Await(Start(_owner, nested));
            }
            else if (current is Coroutine other)
            {
                Await(other);
            }
        }

        private void Await(Coroutine other)
        {
            if (other != null && !other._done)
            {
                _awaited = other;
                other._waiter = this;
            }
        }
    }
}
