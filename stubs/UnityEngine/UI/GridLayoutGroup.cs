// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.GridLayoutGroup.
namespace UnityEngine.UI
{
    /// <summary>
    /// Keeps the cell size and spacing of a grid; lays nothing out.
    /// </summary>
    public class GridLayoutGroup : MonoBehaviour
    {
        [SerializeField] private Vector2 _cellSize = new Vector2(100f, 100f);
        [SerializeField] private Vector2 _spacing = Vector2.zero;

        public Vector2 cellSize { get { return _cellSize; } set { _cellSize = value; } }
        public Vector2 spacing { get { return _spacing; } set { _spacing = value; } }
    }
}
