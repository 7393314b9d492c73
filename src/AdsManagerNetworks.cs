using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using Heyzap;
using ChartboostSDK;

/// <summary>
/// The networks' start-up and the single ads that the waterfalls in AdsManager.cs fall back on.
/// Like there, nothing is loaded or shown once PlayerPrefs "RemoveAds" is set.
/// </summary>
public partial class AdsManager {

	public void InitializeAdmobRewardedVideo()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			rewardBasedVideoAd = RewardBasedVideoAd.Instance;
			rewardBasedVideoAd.LoadAd(new AdRequest.Builder().Build(), AdmobRewardedVideoId);
		}
	}

	// The video is used up by showing it, so the next one is asked for at once.
	public void ShowRewardedVideoAdmob()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 0 && rewardBasedVideoAd != null && rewardBasedVideoAd.IsLoaded())
		{
			rewardBasedVideoAd.Show();
			rewardBasedVideoAd.LoadAd(new AdRequest.Builder().Build(), AdmobRewardedVideoId);
		}
	}

	public void LoadAndRequestInterstitial()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 0 && interstitialAd != null && !interstitialAd.IsLoaded())
		{
			interstitialAd.LoadAd(new AdRequest.Builder().Build());
		}
	}

	public void ShowAdmobInterstitial()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 0 && interstitialAd != null && interstitialAd.IsLoaded())
		{
			interstitialAd.Show();
		}
	}

	public void InitializeCharboostAds()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			Chartboost.CreateWithAppId(ChartboostAppId, ChartbosstSignatureId);
		}
	}

	public void ShowChartbosstVideo()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 0 && Chartboost.hasRewardedVideo(CBLocation.Default))
		{
			Chartboost.showRewardedVideo(CBLocation.Default);
		}
	}

	public void ShowChartboostInterstitial()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 0 && Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
	}

	public void InitializeUnityAd()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			Advertisement.Initialize(UnityAdsId);
		}
	}

	public void InitializeHeyzapAd()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			HeyzapAds.Start(HeyzapId, HeyzapAds.FLAG_NO_OPTIONS);
			HZVideoAd.Fetch();
		}
	}
}
