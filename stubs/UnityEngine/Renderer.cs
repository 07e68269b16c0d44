// Stand-in of the Unity engine (not the real engine): UnityEngine.Renderer.
namespace UnityEngine
{
    /// <summary>
    /// Keeps whether and in which order something is drawn; draws nothing.
    /// </summary>
    public class Renderer : Component
    {
        [SerializeField] private bool _enabled = true;
        [SerializeField] private int _sortingOrder;
        [SerializeField] private string _sortingLayerName = "Default";

        public bool enabled { get { return _enabled; } set { _enabled = value; } }
        public int sortingOrder { get { return _sortingOrder; } set { _sortingOrder = value; } }
        public string sortingLayerName { get { return _sortingLayerName; } set { _sortingLayerName = value; } }
    }
}
