// Stand-in of the Unity engine (not the real engine): UnityEngine.SpriteRenderer.
namespace UnityEngine
{
    /// <summary>
    /// Keeps the sprite and tint of a 2D object.
    /// </summary>
    public class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite _sprite;
        [SerializeField] private Color _color = Color.white;

        public Sprite sprite { get { return _sprite; } set { _sprite = value; } }
        public Color color { get { return _color; } set { _color = value; } }
    }
}
