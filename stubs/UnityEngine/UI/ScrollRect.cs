// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.ScrollRect.
namespace UnityEngine.UI
{
    /// <summary>
    /// A scroll view; keeps its normalised scroll positions (0..1).
    /// </summary>
    public class ScrollRect : MonoBehaviour
    {
        [SerializeField] private float _horizontalNormalizedPosition;
        [SerializeField] private float _verticalNormalizedPosition = 1f;

        public float horizontalNormalizedPosition
        {
            get { return _horizontalNormalizedPosition; }
            set { _horizontalNormalizedPosition = value; }
        }

        public float verticalNormalizedPosition
        {
            get { return _verticalNormalizedPosition; }
            set { _verticalNormalizedPosition = value; }
        }
    }
}
