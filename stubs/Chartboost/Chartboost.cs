// Stand-in of the Chartboost SDK (not the real thing): ads are ready once created and always watched to the end.
using System;
using System.Collections;
using UnityEngine;

namespace ChartboostSDK
{
    /// <summary>
    /// Plain ad service living on a hidden object; a shown ad ends on the next frame through the events.
    /// </summary>
    public class Chartboost : MonoBehaviour
    {
        private static Chartboost _instance;

        public static event Action<CBLocation> didCloseInterstitial;

        public static event Action<CBLocation, int> didCompleteRewardedVideo;

#pragma warning disable CS0067 // a stand-in video is never dismissed early
        public static event Action<CBLocation> didDismissRewardedVideo;
#pragma warning restore CS0067

        public static bool isInitialized()
        {
            return _instance != null;
        }

        public static void Create()
        {
            if (_instance == null)
            {
                GameObject chartboostObject = new GameObject("Chartboost");
                DontDestroyOnLoad(chartboostObject);
                _instance = chartboostObject.AddComponent<Chartboost>();
            }
        }

        public static void cacheInterstitial(CBLocation location)
        {
        }

        /// <summary>
        /// In Chartboost, hasInterstitial is true only once an ad has been cached. This stub
        /// answers true whenever the object exists, and cacheInterstitial does nothing.
        /// </summary>
        public static bool hasInterstitial(CBLocation location)
        {
            return isInitialized();
        }

        public static void showInterstitial(CBLocation location)
        {
            _instance.StartCoroutine(CloseInterstitialNextFrame(location));
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return isInitialized();
        }

        public static void showRewardedVideo(CBLocation location)
        {
            _instance.StartCoroutine(CompleteRewardedVideoNextFrame(location));
        }

        private static IEnumerator CloseInterstitialNextFrame(CBLocation location)
        {
            yield return null;
            if (didCloseInterstitial != null)
            {
                didCloseInterstitial(location);
            }
        }

        private static IEnumerator CompleteRewardedVideoNextFrame(CBLocation location)
        {
            yield return null;
            if (didCompleteRewardedVideo != null)
            {
                // The reward is always 1 here, whereas Chartboost takes it from the reward
                // configured for the location.
                didCompleteRewardedVideo(location, 1);
            }
        }
    }
}
