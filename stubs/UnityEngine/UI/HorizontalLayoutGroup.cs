// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.HorizontalLayoutGroup.
namespace UnityEngine.UI
{
    /// <summary>
    /// A row layout; lays nothing out.
    /// </summary>
    public class HorizontalLayoutGroup : MonoBehaviour
    {
    }
}
