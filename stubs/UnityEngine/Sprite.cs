// Stand-in of the Unity engine (not the real engine): UnityEngine.Sprite.
namespace UnityEngine
{
    /// <summary>
    /// An image asset; only its name is kept.
    /// </summary>
    public class Sprite : Object
    {
    }
}
