// Stand-in of the AppLovin SDK (not the real thing): ads are ready once initialised and always watched to the end.
using UnityEngine;

/// <summary>
/// Plain ad service; events go as strings to the listener object's onAppLovinEventReceived.
/// </summary>
public static class AppLovin
{
    private static bool _initialized;

    private static string _listenerName;

    public static void InitializeSdk()
    {
        _initialized = true;
    }

    public static void SetUnityAdListener(string objectName)
    {
        _listenerName = objectName;
    }

    public static void PreloadInterstitial()
    {
    }

    public static bool HasPreloadedInterstitial()
    {
        return _initialized;
    }

    public static void ShowInterstitial()
    {
        Debug.Log("AppLovin: showing an interstitial");
        AppLovinRunner.NextFrame(_listenerName, "HIDDENINTER");
    }

    public static void LoadRewardedInterstitial()
    {
    }

    public static bool IsIncentInterstitialReady()
    {
        return _initialized;
    }

    public static void ShowRewardedInterstitial()
    {
        Debug.Log("AppLovin: showing a rewarded interstitial");
        AppLovinRunner.NextFrame(_listenerName, "REWARDAPPROVEDINFO", "HIDDENREWARDED");
    }
}
