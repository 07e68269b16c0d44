/*
 * Connects the AppLovin SDK to the shared ad contract. Show requests store the listener and ad
 * tag, and the results arrive later as SDK event strings matched by substring. Each event
 * completes the right listener and preloads the next ad.
 */
using System;
using UnityEngine;

/// <summary>
/// Сервис Applovin
/// </summary>
public class ApplovinAdsService : AdsNetworkService
{
    private bool _isInitialized;
    private string _adsTag;

    public override void Init()
    {
        // A guard flag makes repeated Init calls start the SDK only once.
        if (!_isInitialized)
        {
            AppLovin.InitializeSdk();
            AppLovin.PreloadInterstitial();
            // Passes this GameObject's name to the SDK as its listener for ad events.
            AppLovin.SetUnityAdListener(gameObject.name);
            _isInitialized = true;
        }
    }

    public override bool ShowInterstitial(IAdsListener listener, string adsTag)
    {
        interstitialListener = listener;
        _adsTag = adsTag;
        // Returns false when no interstitial is preloaded, so the caller falls through to the next
        // network.
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
            return true;
        }
        else
            return false;
    }

    public override bool ShowReward(IRewardListener listener)
    {
        rewardListener = listener;
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            return true;
        }
        else return false;
    }

    public override bool IsInitialized
    {
        get
        {
            return _isInitialized;
        }
    }

    public override bool IsRewardAvailable
    {
        get
        {
            return (AppLovin.IsIncentInterstitialReady());
        }
    }

    private void onAppLovinEventReceived(string ev)
    {
        // This branch handles the interstitial closing, excluding display events, and then
        // preloads the next interstitial.
        if (!ev.Contains("DISPLAYEDINTER") && ev.Contains("HIDDENINTER"))
        {
            if (interstitialListener != null) 
                interstitialListener.AdsComplete(_adsTag);
            AppLovin.PreloadInterstitial();
        }
        // An approved reward reports success and clears the listener, so a later hidden event does
        // not also report a failure.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            if (rewardListener != null) 
                rewardListener.RewardComplete(true);
            rewardListener = null;
        }
        else if (!ev.Contains("LOADEDREWARDED") && !ev.Contains("LOADREWARDEDFAILED") && ev.Contains("HIDDENREWARDED"))
        {
            // Hidden before its reward was approved: the reward failed.
            if (rewardListener != null)
                rewardListener.RewardComplete(false);
            rewardListener = null;
            AppLovin.LoadRewardedInterstitial();
        }
    }
}
