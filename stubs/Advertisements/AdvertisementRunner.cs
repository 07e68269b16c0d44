// Stand-in of the Unity Ads library (UnityEngine.Advertisements; not the real thing): reports shown ads a frame later.
using System;
using System.Collections;

namespace UnityEngine.Advertisements
{
    /// <summary>
    /// Hidden object kept across scenes that runs an action on the next frame.
    /// </summary>
    internal class AdvertisementRunner : MonoBehaviour
    {
        private static AdvertisementRunner _instance;

        public static void NextFrame(Action action)
        {
            if (_instance == null)
            {
                GameObject runnerObject = new GameObject("UnityAds");
                DontDestroyOnLoad(runnerObject);
                _instance = runnerObject.AddComponent<AdvertisementRunner>();
            }
            _instance.StartCoroutine(RunNextFrame(action));
        }

        private static IEnumerator RunNextFrame(Action action)
        {
            yield return null;
            action();
        }
    }
}
