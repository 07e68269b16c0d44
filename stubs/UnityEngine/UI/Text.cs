// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.Text.
namespace UnityEngine.UI
{
    /// <summary>
    /// A UI element that shows a string.
    /// </summary>
    public class Text : Graphic
    {
        [SerializeField] private string _text = "";

        public string text { get { return _text; } set { _text = value; } }
    }
}
