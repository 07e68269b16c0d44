// Stand-in of the Unity engine (not the real engine): UnityEngine.AsyncOperation.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// A scene load in progress; a coroutine that yields it waits until it is done.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string _sceneName;
        internal LoadSceneMode _mode;
        internal int _startFrame;

        public bool allowSceneActivation { get; set; } = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
