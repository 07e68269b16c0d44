// Stand-in of the Unity engine (not the real engine): UnityEngine.Animator.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps triggers only; clips are content: the host declares (AddClipEvent) which method a
    /// trigger's clip calls through its animation event, and it is sent a frame later.
    /// </summary>
    public class Animator : Behaviour
    {
        private static readonly List<(Animator animator, string method, int frame)> _pending = new List<(Animator, string, int)>();

        [SerializeField] private List<string> _eventTriggers = new List<string>();
        [SerializeField] private List<string> _eventMethods = new List<string>();

        public float speed { get; set; } = 1f;

        /// <summary>
        /// The host's side (not engine API): SetTrigger(trigger) on an active animator sends method
        /// to its object one frame later, if the object is still active.
        /// </summary>
        public void AddClipEvent(string trigger, string method)
        {
            _eventTriggers.Add(trigger);
            _eventMethods.Add(method);
        }

        public void SetTrigger(string name)
        {
            if (!isActiveAndEnabled)
            {
                return;
            }
            for (int i = 0; i < _eventTriggers.Count; i++)
            {
                if (_eventTriggers[i] == name)
                {
                    _pending.Add((this, _eventMethods[i], Time.frameCount));
                }
            }
        }

        /// <summary>
        /// Integer parameters steer clips, which are content: the stand-in keeps none.
        /// </summary>
        public void SetInteger(string name, int value)
        {
        }

        /// <summary>
        /// Sends the events queued in an earlier frame; a stopped animator (speed 0) keeps them.
        /// </summary>
        internal static void DeliverEvents()
        {
            List<(Animator animator, string method, int frame)> due = new List<(Animator, string, int)>();
            for (int i = 0; i < _pending.Count;)
            {
                var entry = _pending[i];
                if (entry.frame < Time.frameCount && (entry.animator._destroyed || entry.animator.speed != 0f))
                {
                    due.Add(entry);
                    _pending.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            foreach (var entry in due)
            {
                if (entry.animator != null && entry.animator.isActiveAndEnabled)
                {
                    entry.animator.gameObject.SendMessage(entry.method);
                }
            }
        }

        internal static void Reset()
        {
            _pending.Clear();
        }
    }
}
