// Stand-in of the Unity engine (not the real engine): UnityEngine.Behaviour.
namespace UnityEngine
{
    /// <summary>
    /// A component that can be enabled or disabled.
    /// </summary>
    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (this is MonoBehaviour behaviour && _gameObject != null)
                {
                    Runtime.Refresh(behaviour);
                }
            }
        }

        public bool isActiveAndEnabled { get { return _enabled && _gameObject != null && _gameObject.activeInHierarchy; } }
    }
}
