// Stand-in of the Unity engine (not the real engine): UnityEngine.GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An object in the scene: a name, an active flag, a transform and components.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal Transform _transform;
        internal bool _activeSelf = true;
        internal bool _dontDestroyOnLoad;
        internal bool _held;
        internal bool _dying;
        internal long _id;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _transform = new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            Runtime.Register(this);
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// This stub keeps any int as the layer, unlike Unity, which accepts only layers 0 to 31
        /// and logs an error for any other value.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return _activeSelf; } }

        /// <summary>
        /// The engine's old flag: reads as activeInHierarchy, sets as SetActive.
        /// </summary>
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = _transform.parent;
                return _activeSelf && !_destroyed && ((object)parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            _activeSelf = value;
            Runtime.SyncTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return componentType == typeof(RectTransform) ? UseRectTransform() : _transform;
            }
            // UI components require a RectTransform; the engine adds one for them.
            if (componentType.Namespace == "UnityEngine.UI" || componentType == typeof(Canvas))
            {
                UseRectTransform();
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component._gameObject = this;
            _components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Runtime.Register(behaviour);
                Runtime.Refresh(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in _components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in _components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return default(T);
            }
            foreach (Component component in _components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            for (int i = 0; i < _transform.childCount; i++)
            {
                T found = _transform.GetChild(i).gameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            Messages.Send(this, methodName, null, false, true);
        }

        public void SendMessage(string methodName, object value)
        {
            Messages.Send(this, methodName, value, true, true);
        }

        /// <summary>
        /// The first active object with that name, in creation order.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Runtime.Find(name);
        }

        private RectTransform UseRectTransform()
        {
            if (_transform is RectTransform rect)
            {
                return rect;
            }
            rect = new RectTransform();
            rect._gameObject = this;
            _transform.ReplaceWith(rect);
            _transform._destroyed = true;
            _components[0] = rect;
            _transform = rect;
            return rect;
        }
    }
}
