// Stand-in of the Unity engine (not the real engine): UnityEngine.Gizmos.
namespace UnityEngine
{
    /// <summary>
    /// Editor drawing helpers; draws nothing.
    /// </summary>
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}
