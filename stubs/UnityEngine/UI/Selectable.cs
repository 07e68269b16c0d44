// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.Selectable.
namespace UnityEngine.UI
{
    /// <summary>
    /// The base of UI controls: whether they take input, and the graphic they tint.
    /// </summary>
    public class Selectable : MonoBehaviour
    {
        [SerializeField] private bool _interactable = true;
        [SerializeField] private Graphic _targetGraphic;

        public bool interactable { get { return _interactable; } set { _interactable = value; } }

        /// <summary>
        /// Unset, it becomes the object's own graphic, as the editor sets it when the control is made.
        /// </summary>
        public Graphic targetGraphic
        {
            get
            {
                if (_targetGraphic == null)
                {
                    _targetGraphic = GetComponent<Graphic>();
                }
                return _targetGraphic;
            }
            set { _targetGraphic = value; }
        }

        public Image image { get { return targetGraphic as Image; } set { _targetGraphic = value; } }
    }
}
