// Stand-ins for the four ad SDKs (UnityEngine.Advertisements, GoogleMobileAds.Api, Heyzap, ChartboostSDK).
// No network: an ad is ready once its network was started with a non-empty id and the ad was loaded,
// cached or fetched; showing one logs it. Unity Ads and Heyzap stay ready, AdMob and Chartboost ads
// are used up by a show.
using System;
using UnityEngine;

namespace UnityEngine
{
	static class AdNetworks
	{
		internal static void Reset ()
		{
			UnityEngine.Advertisements.Advertisement.Initialize (null);
			GoogleMobileAds.Api.MobileAds.Initialize (null);
			GoogleMobileAds.Api.RewardBasedVideoAd.Instance = new GoogleMobileAds.Api.RewardBasedVideoAd ();
			Heyzap.HeyzapAds.Start (null, 0);
			Heyzap.HZVideoAd.Fetch ();
			ChartboostSDK.Chartboost.CreateWithAppId (null, null);
			ChartboostSDK.Chartboost.cacheInterstitial (null);
			ChartboostSDK.Chartboost.cacheRewardedVideo (null);
		}

		internal static bool Started (params string[] ids) { return Array.TrueForAll (ids, id => !string.IsNullOrEmpty (id)); }
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize (string gameId) { initialized = AdNetworks.Started (gameId); }
		/// <summary>
		/// Ready as soon as Initialize received a non-empty id, with no loading; the real SDK
		/// reports ready only once an ad has been fetched.
		/// </summary>
		public static bool IsReady () { return initialized; }
		public static void Show () { Show ("video", null); }

		public static void Show (string placementId, ShowOptions options)
		{
			if (initialized)
				Debug.Log ("ad: Unity Ads shows " + placementId);
			if (options != null && options.resultCallback != null)
				options.resultCallback (initialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		internal static bool started;
		public static void Initialize (string appId) { started = AdNetworks.Started (appId); }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition { Top, Bottom }

	public class BannerView
	{
		readonly string id;
		readonly AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			id = adUnitId;
			this.position = position;
		}

		public void LoadAd (AdRequest request) { Log ("loaded"); }
		public void Hide () { Log ("hidden"); }
		public void Show () { Log ("shown"); }

		void Log (string what)
		{
			if (MobileAds.started && AdNetworks.Started (id))
				Debug.Log ("ad: AdMob banner " + what + " at " + position);
		}
	}

	public class InterstitialAd
	{
		readonly string id;
		bool loaded;

		public InterstitialAd (string adUnitId) { id = adUnitId; }
		public void LoadAd (AdRequest request) { loaded = MobileAds.started && AdNetworks.Started (id); }
		public bool IsLoaded () { return loaded; }

		public void Show ()
		{
			if (loaded)
				Debug.Log ("ad: AdMob interstitial shown");
			loaded = false;
		}
	}

	public class RewardBasedVideoAd
	{
		bool loaded;

		public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd ();
		public void LoadAd (AdRequest request, string adUnitId) { loaded = MobileAds.started && AdNetworks.Started (adUnitId); }
		public bool IsLoaded () { return loaded; }

		public void Show ()
		{
			if (loaded)
				Debug.Log ("ad: AdMob rewarded video shown");
			loaded = false;
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		internal static bool started;
		public static void Start (string publisherId, int options) { started = AdNetworks.Started (publisherId); }
	}

	public static class HZVideoAd
	{
		static bool fetched;

		public static void Fetch () { fetched = HeyzapAds.started; }
		public static bool IsAvailable () { return fetched; }

		public static void Show ()
		{
			if (fetched)
				Debug.Log ("ad: Heyzap video shown");
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	public static class Chartboost
	{
		static bool started, interstitial, rewardedVideo;

		public static void CreateWithAppId (string appId, string appSignature) { started = AdNetworks.Started (appId, appSignature); }
		public static void cacheInterstitial (CBLocation location) { interstitial = started; }
		public static void cacheRewardedVideo (CBLocation location) { rewardedVideo = started; }
		public static bool hasInterstitial (CBLocation location) { return interstitial; }
		public static bool hasRewardedVideo (CBLocation location) { return rewardedVideo; }

		public static void showInterstitial (CBLocation location)
		{
			if (interstitial)
				Debug.Log ("ad: Chartboost interstitial shown");
			interstitial = false;
		}

		public static void showRewardedVideo (CBLocation location)
		{
			if (rewardedVideo)
				Debug.Log ("ad: Chartboost rewarded video shown");
			rewardedVideo = false;
		}
	}
}
