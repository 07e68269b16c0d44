// Stand-in of the Unity engine (not the real engine): UnityEngine.Collider2D and the 2D trigger step.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A 2D collider. Each physics step sends OnTriggerEnter2D / Stay2D / Exit2D to the scripts of
    /// both objects of a pair; a collider that drops out (inactive, disabled) leaves without Exit.
    /// </summary>
    public class Collider2D : Behaviour
    {
        private static readonly List<Collider2D> _colliders = new List<Collider2D>();
        private static HashSet<(Collider2D, Collider2D)> _touching = new HashSet<(Collider2D, Collider2D)>();

        protected Collider2D()
        {
            _colliders.Add(this);
        }

        /// <summary>
        /// Any collider that is not a circle has radius 0 here, so it touches only at the exact
        /// same position, whatever its shape.
        /// </summary>
        internal virtual float WorldRadius { get { return 0f; } }

        internal static void Step()
        {
            _colliders.RemoveAll(collider => collider._destroyed);
            List<Collider2D> active = new List<Collider2D>();
            foreach (Collider2D collider in _colliders)
            {
                if (collider.isActiveAndEnabled)
                {
                    active.Add(collider);
                }
            }
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            List<((Collider2D a, Collider2D b) pair, string message)> events = new List<((Collider2D, Collider2D), string)>();
            for (int i = 0; i < active.Count; i++)
            {
                for (int j = i + 1; j < active.Count; j++)
                {
                    (Collider2D, Collider2D) pair = (active[i], active[j]);
                    // Every overlapping pair on different objects raises trigger messages here,
                    // with no Rigidbody2D and no isTrigger needed, unlike Unity's 2D physics.
                    if (active[i].gameObject != active[j].gameObject && Overlap(active[i], active[j]))
                    {
                        touching.Add(pair);
                        events.Add((pair, _touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D"));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) pair in _touching)
            {
                if (!touching.Contains(pair) && active.Contains(pair.a) && active.Contains(pair.b))
                {
                    events.Add((pair, "OnTriggerExit2D"));
                }
            }
            _touching = touching;
            foreach (var entry in events)
            {
                if (!entry.pair.a._destroyed && !entry.pair.b._destroyed)
                {
                    Messages.Send(entry.pair.a.gameObject, entry.message, entry.pair.b, true, false);
                    Messages.Send(entry.pair.b.gameObject, entry.message, entry.pair.a, true, false);
                }
            }
        }

        internal static void Reset()
        {
            _colliders.Clear();
            _touching.Clear();
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position;
            Vector3 pb = b.transform.position;
            float dx = pa.x - pb.x;
            float dy = pa.y - pb.y;
            float reach = a.WorldRadius + b.WorldRadius;
            return dx * dx + dy * dy <= reach * reach;
        }
    }
}
