// Stand-in of the Unity engine (not the real engine): UnityEngine.TextMesh.
namespace UnityEngine
{
    /// <summary>
    /// Keeps the text shown in the world.
    /// </summary>
    public class TextMesh : Component
    {
        [SerializeField] private string _text = "";

        public string text { get { return _text; } set { _text = value; } }
    }
}
