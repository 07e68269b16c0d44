// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.Image.
namespace UnityEngine.UI
{
    /// <summary>
    /// A UI element that shows a sprite.
    /// </summary>
    public class Image : Graphic
    {
        [SerializeField] private Sprite _sprite;

        public Sprite sprite { get { return _sprite; } set { _sprite = value; } }
    }
}
