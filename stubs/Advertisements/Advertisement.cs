// Stand-in of the Unity Ads library (UnityEngine.Advertisements; not the real thing): ads are ready once initialised and always watched to the end.
namespace UnityEngine.Advertisements
{
    /// <summary>
    /// Plain ad service: a shown ad ends on the next frame with ShowResult.Finished.
    /// </summary>
    public static class Advertisement
    {
        public static bool isSupported
        {
            get { return true; }
        }

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement: showing " + placementId);
            AdvertisementRunner.NextFrame(() =>
            {
                if (options != null && options.resultCallback != null)
                {
                    options.resultCallback(ShowResult.Finished);
                }
            });
        }
    }
}
