// Stand-in of the Unity engine (not the real engine): UnityEngine.TrailRenderer.
namespace UnityEngine
{
    /// <summary>
    /// A trail behind a moving object; draws nothing.
    /// </summary>
    public class TrailRenderer : Renderer
    {
    }
}
