// Stand-in of the Unity engine (not the real engine): UnityEngine.Camera.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a camera's settings and maps points for an orthographic camera at its position.
    /// </summary>
    public class Camera : Behaviour
    {
        private static readonly List<Camera> _cameras = new List<Camera>();

        [SerializeField] private bool _orthographic;
        [SerializeField] private float _orthographicSize = 5f;
        [SerializeField] private float _fieldOfView = 60f;

        internal Camera()
        {
            _cameras.Add(this);
        }

        /// <summary>
        /// The first camera that is alive, enabled and active in the hierarchy.
        /// </summary>
        public static Camera main
        {
            // Unity picks the first enabled camera tagged MainCamera, but this stub ignores tags
            // and returns the first enabled camera on an active object.
            get
            {
                _cameras.RemoveAll(camera => camera == null);
                foreach (Camera camera in _cameras)
                {
                    if (camera.enabled && camera.gameObject.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public bool orthographic { get { return _orthographic; } set { _orthographic = value; } }
        public float orthographicSize { get { return _orthographicSize; } set { _orthographicSize = value; } }
        public float fieldOfView { get { return _fieldOfView; } set { _fieldOfView = value; } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        /// <summary>
        /// This stub always maps as an orthographic camera looking straight down z, whatever
        /// orthographic is set to and however the camera is rotated.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            float width = Screen.width;
            float height = Screen.height;
            return new Vector3(
                offset.x / (_orthographicSize * aspect * 2f) * width + width / 2f,
                offset.y / (_orthographicSize * 2f) * height + height / 2f,
                offset.z);
        }
    }
}
