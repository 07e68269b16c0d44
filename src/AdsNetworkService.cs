/*
 * Defines the shared contract that AdsInitializer uses to drive each ad network. Show calls return
 * false when nothing can be shown, and the listeners are stored so that later SDK callbacks can
 * report results to them.
 */
using UnityEngine;

/// <summary>
/// Базовый класс сервисов со стороны рекламодателей
/// </summary>
public abstract class AdsNetworkService : MonoBehaviour
{
    /// <summary>
    /// Set by ShowInterstitial so that the close callback, which comes later, knows whom to notify.
    /// </summary>
    protected IAdsListener interstitialListener;
    protected IRewardListener rewardListener;

    public abstract bool IsInitialized { get; }
    public abstract bool IsRewardAvailable
    {
        get;
    }
    public abstract void Init();
    public abstract bool ShowInterstitial(IAdsListener listener, string adsTag);
    public abstract bool ShowReward(IRewardListener listener);
}
