// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.LayoutElement.
namespace UnityEngine.UI
{
    /// <summary>
    /// Keeps the preferred size a layout gives an element.
    /// </summary>
    public class LayoutElement : MonoBehaviour
    {
        [SerializeField] private float _preferredWidth = -1f;

        public float preferredWidth { get { return _preferredWidth; } set { _preferredWidth = value; } }
    }
}
