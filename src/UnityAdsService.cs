using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Класс для Unity рекламы.
/// Так как добавить рекламодателей можно будет с просторов инспектора,
/// без доп дополнения будет работать только Unity Ads.
/// В блоке кода UnityAdsService отметить ключ и тестовый режим.
/// Сам ключ можно найти в разделе Services->Monetization->Settings->ios->AppGame ID->Такого то
/// </summary>
public class UnityAdsService : AdsNetworkService
{
	private string _adsTag;

	/// <summary>
	/// Ключ в формате iOs. ИНФОРМАЦИЯ В SERVICES->MONETIZATION->SETTINGS->IOS->GAME ID
	/// </summary>
	[SerializeField]
	private string _iosKey;

	/// <summary>
	/// Ключ в формате Android. ИНФОРМАЦИЯ В SERVICES->MONETIZATION->SETTINGS->ANDROID->GAME ID
	/// </summary>
	[SerializeField]
	private string _androidKey;

	/// <summary>
	/// Если True, то реклама будет тестовой
	/// </summary>
	[SerializeField]
	private bool _testMode;

	public override void Init()
	{
		// Only the Android key is read on every platform; the iOS key field is not used here.
		string key = _androidKey;
		// Skipped when the key is empty, the platform is unsupported, or the SDK already started,
		// so repeated Init calls are harmless.
		if (!string.IsNullOrEmpty(key) && Advertisement.isSupported && !Advertisement.isInitialized)
		 {
			 Advertisement.Initialize(key,_testMode);
		}
	}

	public override bool ShowInterstitial(IAdsListener listener,string adsTag)
	{
		interstitialListener = listener;
		_adsTag = adsTag;
	   // Placement ids must match those configured in the Unity Ads dashboard.
	   if (Advertisement.isSupported && Advertisement.isInitialized && Advertisement.IsReady("videoAds_v12"))
		{
			var options = new ShowOptions();
			options.resultCallback = InterstitialHandler;
			 Advertisement.Show("videoAds_v12",options);
			return true;
		}
		else
		return false;
	}

	public override bool ShowReward(IRewardListener listener)
	{
		rewardListener = listener;
		if (Advertisement.isSupported && Advertisement.isInitialized && Advertisement.IsReady("rewardedVideoZone"))
		 {
			 var options = new ShowOptions();
			options.resultCallback = RewardHandler;
			 Advertisement.Show("rewardedVideoZone", options);
			return true;
		 }
		else
		return false;
	}

	public override bool IsInitialized
	{
		get
		{
			return Advertisement.isInitialized;
		}
	}

	public override bool IsRewardAvailable
	{
		get
		{
			return Advertisement.isSupported && Advertisement.isInitialized &&
				Advertisement.IsReady("rewardedVideoZone");
		}
	}

	private void InterstitialHandler(ShowResult result)
	{
		// Any result, including skipped or failed, completes the interstitial.
		if (interstitialListener != null)
			interstitialListener.AdsComplete(_adsTag);
	}
	private void RewardHandler(ShowResult result)
	{
		if (rewardListener != null)
			rewardListener.RewardComplete(result == ShowResult.Finished);
	}
}
