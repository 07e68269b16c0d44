// Stand-in of the Unity engine (not the real engine): UnityEngine.Object.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object; a destroyed object compares equal to null, as in the engine.
    /// </summary>
    public class Object
    {
        internal bool _destroyed;
        private string _name;

        public string name
        {
            get { return this is Component component && component.gameObject is GameObject owner ? owner.name : _name; }
            set
            {
                if (this is Component component && component.gameObject is GameObject owner)
                {
                    owner.name = value;
                }
                else
                {
                    _name = value;
                }
            }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a._destroyed;
            bool bNull = (object)b == null || b._destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Cloner.Instantiate(original);
        }

        /// <summary>
        /// Destroys the object at the end of the frame (or after t seconds of scaled time).
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Runtime.Destroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Runtime.DontDestroyOnLoad(target);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }
}
