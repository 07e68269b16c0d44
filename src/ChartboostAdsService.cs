/*
 * Connects the Chartboost SDK to the shared ad contract. Init creates the SDK once, subscribes to
 * its completion, dismissal and close events, and caches an interstitial. The SDK then reports
 * results through those events, and each handler notifies the stored listener and caches the next
 * ad of its kind.
 */
using ChartboostSDK;
using UnityEngine;

/// <summary>
/// Сервис Chartboost
/// </summary>
public class ChartboostAdsService : AdsNetworkService
{
    private string _adsTag;
    #region IAds implementation
    public override void Init()
    {
        // The SDK's own initialized flag keeps the event subscriptions from being added twice.
        if (!Chartboost.isInitialized())
        {
            Chartboost.Create();
            Chartboost.didCompleteRewardedVideo += OnRewardComplete;
            Chartboost.didDismissRewardedVideo += OnRewardFailed;
            Chartboost.didCloseInterstitial += OnInterstitialClosed;
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
    }

    public override bool ShowInterstitial(IAdsListener listener, string adsTag)
    {
        interstitialListener = listener;
        _adsTag = adsTag;

        // Both the SDK and a cached interstitial at the default location must be ready, or the
        // next network is tried.
        if (Chartboost.isInitialized() && Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
            Debug.Log("ChartBoost showed");
            return true;
        }
        Debug.Log("ChartBoost failed");

        return false;
    }

    public override bool ShowReward(IRewardListener listener)
    {
        rewardListener = listener;

        if (Chartboost.isInitialized() && Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            Chartboost.showRewardedVideo(CBLocation.Default);
            return true;
        }
        return false;
    }
    #endregion


    #region implementation
    public override bool IsInitialized
    {
        get
        {
            return Chartboost.isInitialized();
        }
    }

    public override bool IsRewardAvailable
    {
        get
        {
            return Chartboost.isInitialized() && Chartboost.hasRewardedVideo(CBLocation.Default);
        }
    }
    #endregion

    void OnRewardComplete(CBLocation location, int amount)
    {
        Debug.Log("Reward Complete Chartboost");
        // Only a request made through ShowReward triggers a callback and the caching of the next
        // video.
        if (rewardListener!=null){
            rewardListener.RewardComplete(true);
            Chartboost.cacheRewardedVideo(CBLocation.Default);
            // The dismiss that follows a completed video then reports nothing more.
            rewardListener = null;
        }
    }

    void OnRewardFailed(CBLocation location)
    {
        Debug.Log("Reward Failed Chartboost");
        if (rewardListener != null)
        {
            // A video dismissed before it completed counts as a failed reward.
            rewardListener.RewardComplete(false);
            Chartboost.cacheRewardedVideo(CBLocation.Default);
        }
    }

    void OnInterstitialClosed(CBLocation loacation)
    {
        // The close event notifies the stored listener with the tag from ShowInterstitial and
        // caches the next interstitial.
        if (interstitialListener != null)
        {
            interstitialListener.AdsComplete(_adsTag);
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
    }
}
