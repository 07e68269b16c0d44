// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.RawImage.
namespace UnityEngine.UI
{
    /// <summary>
    /// A UI element that shows a texture.
    /// </summary>
    public class RawImage : Graphic
    {
    }
}
