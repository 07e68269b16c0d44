// Stand-in of the Unity engine (not the real engine): UnityEngine.SpriteRenderer.
namespace UnityEngine
{
    /// <summary>
    /// The renderer of a 2D sprite; keeps what Renderer keeps.
    /// </summary>
    public class SpriteRenderer : Renderer
    {
    }
}
