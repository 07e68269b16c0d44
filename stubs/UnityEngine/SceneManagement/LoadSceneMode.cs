// Stand-in of the Unity engine (not the real engine): UnityEngine.SceneManagement.LoadSceneMode.
namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Single replaces the loaded scenes; Additive loads beside them.
    /// </summary>
    public enum LoadSceneMode
    {
        Single,
        Additive
    }
}
