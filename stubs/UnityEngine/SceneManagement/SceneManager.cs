// Stand-in of the Unity engine (not the real engine): UnityEngine.SceneManagement.SceneManager.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Loads the scenes the host has registered (Host.RegisterScene); an asynchronous load reaches
    /// progress 0.9 on the next frame and activates in the frame loop once allowed.
    /// </summary>
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        private static readonly List<AsyncOperation> _operations = new List<AsyncOperation>();

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!_scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            AsyncOperation operation = new AsyncOperation { _sceneName = sceneName, _mode = mode, _startFrame = Time.frameCount };
            _operations.Add(operation);
            return operation;
        }

        /// <summary>
        /// Builds the scene at once (after unloading the others for Single).
        /// </summary>
        internal static void Load(string sceneName, LoadSceneMode mode)
        {
            Action build = _scenes[sceneName];
            if (mode == LoadSceneMode.Single)
            {
                Runtime.UnloadScene();
            }
            Runtime.Build(build);
        }

        /// <summary>
        /// Progresses the pending loads in order; a held activation keeps the later ones waiting.
        /// </summary>
        internal static void Step()
        {
            while (_operations.Count > 0)
            {
                AsyncOperation operation = _operations[0];
                if (operation._startFrame >= Time.frameCount)
                {
                    return;
                }
                operation.progress = 0.9f;
                if (!operation.allowSceneActivation)
                {
                    return;
                }
                _operations.RemoveAt(0);
                Load(operation._sceneName, operation._mode);
                operation.progress = 1f;
                operation.isDone = true;
            }
        }

        internal static void Reset()
        {
            _scenes.Clear();
            _operations.Clear();
        }
    }
}
