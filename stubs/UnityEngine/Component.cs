// Stand-in of the Unity engine (not the real engine): UnityEngine.Component.
namespace UnityEngine
{
    /// <summary>
    /// A part of a GameObject; finds its siblings through the object.
    /// </summary>
    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } }
        public Transform transform { get { return _gameObject == null ? null : _gameObject._transform; } }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentInChildren<T>(includeInactive);
        }
    }
}
