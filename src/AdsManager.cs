/*
 * Persistent singleton that initializes several ad networks at startup and chooses which one to
 * show when other scripts ask for an ad. Start sets up AdMob banners, interstitial and rewarded
 * video according to inspector flags, schedules repeated reloads, then loads the next scene in the
 * build order. The show methods try networks in a fixed priority order and fall through to the
 * next one when an ad isn't ready. Most ad calls are gated by the PlayerPrefs int "RemoveAds", and
 * level-end calls keep a 0 to 2 rotation in "AdsTime" so successive calls favour different
 * networks.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using Heyzap;
using ChartboostSDK;

public partial class AdsManager : MonoBehaviour {

	public string AdmobAppId;
	public string AdmobBannerId;
	public string AdmobInterstitialId;
	public string AdmobRewardedVideoId;
	public string UnityAdsId;
	public string HeyzapId;
	public string ChartboostAppId;
	public string ChartbosstSignatureId;
	/// <summary>
	/// Set in Awake, so if more than one instance wakes, the last one overwrites it; menus reach
	/// the manager only through this static.
	/// </summary>
	public static AdsManager Instance;
    public bool UseSmartBannerAtTop;
	public bool UseSmartBannerAtBottom;
	public bool UseAdmobRewardedVideo;
	public bool UseChartBoostAds;
    /// <summary>
    /// Only one banner reference is kept; with both banner flags on, the bottom banner created
    /// second replaces the top one here, so HideBanner and ShowBanner act on the bottom one.
    /// </summary>
    BannerView bannerView;
    InterstitialAd interstitialAd;
    RewardBasedVideoAd rewardBasedVideoAd;
    void Awake (){
		Instance = this;
		// Keeps this object alive through the scene load at the end of Start, so Instance stays
		// valid in later scenes.
		DontDestroyOnLoad (gameObject);
	}


    // Use this for initialization
    void Start () {
        Time.timeScale = 1;
        // AdMob is initialized with the app id before any banner, interstitial or rewarded request
        // below.
        MobileAds.Initialize (AdmobAppId);

			if (UseSmartBannerAtTop) {
				InitialzeAdmobSmartBannerAtTop ();
			}
			if (UseSmartBannerAtBottom) {
				InitialzeAdmobSmartBannerAtBottom ();
			}
			if (UseAdmobRewardedVideo) {
				InitializeAdmobRewardedVideo ();
			}
			if (UseChartBoostAds) {
				InitializeCharboostAds ();
                // Polls every second after a one second delay, so Chartboost caches are refilled
                // soon after an ad is used.
                InvokeRepeating("LoadCharBoostAds", 1f, 1f);
            }
		InitializeAdmobInterstitial ();
		// Re-requests the AdMob interstitial every 12 seconds after a 1 second delay, so one is
		// usually loaded when a show method asks for it.
		InvokeRepeating ("LoadAndRequestInterstitial", 1f, 12f);
		InitializeUnityAd ();
		InitializeHeyzapAd ();
            // Loads the scene with the next build index asynchronously; for example, this scene at
            // index 0 loads index 1.
            SceneManager.LoadSceneAsync(Application.loadedLevel + 1);
    }  
	public  void  InitialzeAdmobSmartBannerAtBottom()
    {
        // GetInt returns 0 for a key that was never stored, so ads stay on until something stores
        // 1 under "RemoveAds".
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            bannerView = new BannerView(AdmobBannerId, AdSize.SmartBanner, AdPosition.Bottom);

            AdRequest request = new AdRequest.Builder()

            .Build();

            bannerView.LoadAd(request);
        }
    }
	public  void  InitialzeAdmobSmartBannerAtTop()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            bannerView = new BannerView(AdmobBannerId, AdSize.SmartBanner, AdPosition.Top);

            AdRequest request = new AdRequest.Builder()

            .Build();

            bannerView.LoadAd(request);
        }
    }
	public void InitializeAdmobInterstitial()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            // Created once here; later reloads come from the 12 second InvokeRepeating in Start.
            interstitialAd = new InterstitialAd(AdmobInterstitialId);
            LoadAndRequestInterstitial();
        }
    } 
    public void LoadCharBoostAds()
    { if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
            Chartboost.cacheRewardedVideo(CBLocation.Default);
        }
    }

    // ads on home screen on back button
    public void PauseAndExitNoFnWithChartBosst()
    {
        // Priority order is Unity Ads, Heyzap video, Chartboost rewarded video, Chartboost
        // interstitial, and finally the AdMob interstitial.
        if (PlayerPrefs.GetInt("RemoveAds") == 0) {            
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (HZVideoAd.IsAvailable())
            {
                HZVideoAd.Show();
            }
            else if (Chartboost.hasRewardedVideo(CBLocation.Default))
            {
                ShowChartbosstVideo();
            }
            else if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                ShowChartboostInterstitial();
            }
            else
            {
                ShowAdmobInterstitial();
            }
        }
    }

    // ads on home screen
    public void PauseAndExitNoButtonFnWithoutChartboost()
    {
        // Same priority order as PauseAndExitNoFnWithChartBosst, with both Chartboost steps left
        // out.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (HZVideoAd.IsAvailable())
            {
                HZVideoAd.Show();
            }
            else
            {
                ShowAdmobInterstitial();
            }
        }
    }

    // ads on level fnalied and level cleared
	public void LevelFailedAndClearAdsWithOutChartBoost()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            // In state 0 only the AdMob fallback advances the rotation, so while Unity Ads or
            // Heyzap keeps being ready AdsTime stays at 0.
            if (PlayerPrefs.GetInt("AdsTime", 0) == 0)
            {
                if (Advertisement.IsReady())
                {
					
                    Advertisement.Show();
                }
                else if (HZVideoAd.IsAvailable())
                {
                    HZVideoAd.Show();
                }

                else
                {
                    ShowAdmobInterstitial();
                    PlayerPrefs.SetInt("AdsTime", 1);
                }

            }
            else if (PlayerPrefs.GetInt("AdsTime") == 1)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (interstitialAd.IsLoaded())
                {
                    interstitialAd.Show();
                }
                else if (HZVideoAd.IsAvailable())
                {
                    HZVideoAd.Show();
                }
                else
                {
                    PlayerPrefs.SetInt("AdsTime", 2);
                }

            }
            else if (PlayerPrefs.GetInt("AdsTime") == 2)
            {
                if (interstitialAd.IsLoaded())
                {
                    interstitialAd.Show();
                }
                else if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (HZVideoAd.IsAvailable())
                {
                    HZVideoAd.Show();
                }
                else
                {
                    PlayerPrefs.SetInt("AdsTime", 0);
                }

            }

        }

    }
    // ads on level complete and fail 
	public void  LevelCompleteAndFailedAdWithChartBoost()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0) {           
            // A Unity Ads or Heyzap show returns and leaves AdsTime unchanged; every other path
            // advances it. Example: Unity Ads and Heyzap not ready, Chartboost video cached, so
            // the video plays and AdsTime becomes 1.
            if (PlayerPrefs.GetInt("AdsTime", 0) == 0)
            {
                if (Advertisement.IsReady())
                {

                    Advertisement.Show();
                    return;
                }
                else if (HZVideoAd.IsAvailable())
                {
                    HZVideoAd.Show();
                    return;
                }

                else if (Chartboost.hasRewardedVideo(CBLocation.Default))
                {
                    ShowChartbosstVideo();
                }
                else if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    ShowChartboostInterstitial();
                }

                else
                {
                    ShowAdmobInterstitial();
                }

                PlayerPrefs.SetInt("AdsTime", 1);

            }
            else if (PlayerPrefs.GetInt("AdsTime") == 1)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    return;
                }
                else if (interstitialAd.IsLoaded())
                {
                    interstitialAd.Show();
                    return;
                }
                else if (HZVideoAd.IsAvailable())
                {
                    HZVideoAd.Show();
                    return;
                }
                else if (Chartboost.hasRewardedVideo(CBLocation.Default))
                {
                    ShowChartbosstVideo();
                }
                else if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    ShowChartboostInterstitial();
                }


                PlayerPrefs.SetInt("AdsTime", 2);

            }
            else if (PlayerPrefs.GetInt("AdsTime") == 2)
            {
                if (interstitialAd.IsLoaded())
                {
                    interstitialAd.Show();
                    return;
                }
                else if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    return;
                }
                else if (HZVideoAd.IsAvailable())
                {
                    HZVideoAd.Show();
                    return;
                }

                else if (Chartboost.hasRewardedVideo(CBLocation.Default))
                {
                    ShowChartbosstVideo();
                }
                else if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    ShowChartboostInterstitial();
                }
                // Wraps the rotation back to state 0 after the Chartboost fallback or after
                // nothing was ready.
                PlayerPrefs.SetInt("AdsTime", 0);

            }

        }

    }
	public void  UnityRewardedvideo()

    {
        // Shows only when Unity Ads reports ready; otherwise the call does nothing and
        // HandleShowResult is not invoked.
        if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;

            // Shows the placement named by ZoneId; the outcome arrives later through the
            // resultCallback.
            Advertisement.Show(ZoneId, options);
        }
    }
    /// <summary>
    /// Unity Ads calls this once the rewarded placement closes, passing Finished, Skipped or
    /// Failed.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                break;
            case ShowResult.Skipped:
                    break;
            case ShowResult.Failed:
                break;
        }
    }
    private const string ZoneId = "rewardedVideo";
    public void HideBanner()
    {
        // Checks only that a banner exists, not "RemoveAds", so hiding still works after ads were
        // removed.
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }
    public void ShowBanner()
    {
        // A banner exists only if a banner flag was set and ads were not removed when Start ran.
        if (PlayerPrefs.GetInt("RemoveAds") == 0 && bannerView != null)
        {
            bannerView.Show();
        }
    }
}
