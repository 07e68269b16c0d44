/*
 * Keeps one persistent ad manager alive across scene loads and starts every configured ad network
 * once per run when ads are enabled. Interstitial and reward requests go to the networks in list
 * order, and the first one that accepts the request handles it. If no network shows anything, the
 * listener is completed at once, so callers never wait on an ad that never appears. It also times
 * how long it has been since the last interstitial, and it counts rewards per calendar day in
 * PlayerPrefs to enforce a daily limit.
 */
using System;
using System.Collections.Generic;
using Magenta;
using UnityEngine;

public class AdsInitializer : MonoBehaviour
{
    /// <summary>
    /// Seconds since the last interstitial was shown, counted in unscaled time; it starts at 0 when
    /// the object loads.
    /// </summary>
    private float _timer;
    
    [SerializeField]
    private int _rewardDayLimit = 10;

    /// <summary>
    /// Static so that networks are started only once per run, even if more objects of this type are
    /// created.
    /// </summary>
    public static bool IsNetworksInitialized;

    [SerializeField]
    private List<AdsNetworkService> _networks = new List<AdsNetworkService>();
    private static AdsInitializer _instance = null;
    public static AdsInitializer Instance
    {
        get
        {
            return _instance;
        }
    }
    public List<AdsNetworkService> Networks
    {
        get
        {
            return _networks;
        }
    }

    void Start()
    {
        // If another instance already exists, this copy destroys itself and the first one stays in
        // charge.
        if (_instance != null)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);

        // Networks are started only when ads are enabled and were not started earlier in this run.
        if (ProgressManager.IsAds && !IsNetworksInitialized)
        {
            foreach (AdsNetworkService network in _networks)
            {
                network.Init();
            }
            IsNetworksInitialized = true;
        }
    }

    void Update()
    {
        // Unscaled time keeps counting while the game is paused with a time scale of 0.
        _timer += Time.unscaledDeltaTime; 
    }

    public void ShowIntesrtitial(IAdsListener listener, string tag)
    {
        bool isShown = false;
        // Networks are tried in inspector order, and only initialized ones are asked. The first
        // one that returns true wins and resets the timer.
        foreach (AdsNetworkService network in Networks)
            if (network.IsInitialized)
                if (network.ShowInterstitial(listener, tag))
                {
                    _timer = 0;
                    isShown = true;
                    break;
                }
        // No network could show an ad, so the caller continues at once as if the ad had finished.
        if (!isShown) 
            listener.AdsComplete(tag);
    }

    /// <summary>
    /// Показать прелоадер с рекламой
    /// С таймером 4 минуты
    /// </summary>
    /// <param name="listener"></param>
    /// <param name="tag"></param>
    public void ShowIntesrtitialWithTimer(IAdsListener listener, string tag)
    {
	    bool isShown = false;

	    // If 240 seconds or less have passed since the last interstitial, or since load, the ad is
	    // skipped and the listener completes immediately.
	    if (_timer <= 4 * 60f)
	    {
		    listener.AdsComplete(tag);
		    return;
	    }

	    foreach (AdsNetworkService network in Networks)
			if (network.IsInitialized)
				if (network.ShowInterstitial(listener, tag))
				{
					_timer = 0;
					isShown = true;
					break;
				}
	    if (!isShown) 
		    listener.AdsComplete(tag);
	}

    public void ShowReward(IRewardListener listener)
    {
        bool isShown = false;
        foreach (AdsNetworkService network in Networks)
        {
            // Only networks that are both initialized and have a rewarded ad ready are asked to
            // show one.
            if (network.IsInitialized && network.IsRewardAvailable)
            {
                if (network.ShowReward(listener))
                {
                    isShown = true;

                    // Counter is kept in PlayerPrefs with the day it counts.
                    var currentRewardCounter = TodayRewardCounter();
                    // The count is increased when the ad starts, not when the reward is approved.
                    // For example, a count of 7 saved yesterday reads as 0 today and is stored as
                    // 1 with today's date.
                    PlayerPrefs.SetInt("rewardCounter", currentRewardCounter+1);
                    PlayerPrefs.SetString("rewardDay", DateTime.Today.ToString("yyyyMMdd"));
                    break;
                }
            }
        }
        // With no rewarded ad shown, the listener gets a failed result right away.
        if (!isShown) 
            listener.RewardComplete(false);
    }

    /// <summary>
    /// The rewards watched today: a count saved on an earlier day starts again at 0.
    /// </summary>
    private int TodayRewardCounter()
    {
        // The day string is compared in yyyyMMdd form, so any saved day other than today resets
        // the count.
        if (PlayerPrefs.GetString("rewardDay") != DateTime.Today.ToString("yyyyMMdd"))
        {
            return 0;
        }
        return PlayerPrefs.GetInt("rewardCounter", 0);
    }

    public bool IsLimitExceed()
    {
        var currentReward = TodayRewardCounter();
        // With the default limit of 10, a count of 10 or more means the limit is reached.
        return currentReward >= _rewardDayLimit;
    }

    public bool IsRewardAvailable()
    {
	    // Returns true only if some network has a reward ready and today's count is below the
	    // limit; the limit alone decides once any network is ready.
	    foreach (AdsNetworkService network in Networks)
		    if (network.IsInitialized && network.IsRewardAvailable)
			    return !IsLimitExceed();
	    return false;
    }
}
