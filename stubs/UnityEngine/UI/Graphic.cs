// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.Graphic.
namespace UnityEngine.UI
{
    /// <summary>
    /// The base of UI elements that are drawn; keeps their colour.
    /// </summary>
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] private Color _color = Color.white;

        public Color color { get { return _color; } set { _color = value; } }

        public RectTransform rectTransform
        {
            get
            {
                RectTransform rect = transform as RectTransform;
                return rect != null ? rect : gameObject.AddComponent<RectTransform>();
            }
        }
    }
}
