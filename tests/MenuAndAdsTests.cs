/*
 * Launches from the boot scene and sends AdsManager and MenuManager their button messages. The log
 * text that Play.Run returns shows which ad network served each request, and the saved prefs show
 * ad rotation, removed ads and first-launch defaults. A log with no "ad:" in it is taken as no ad
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuAndAdsTests
{
	[Fact]
	public void BootStartsTheAdsKeepsTheAdsManagerAndOpensTheMenu ()
	{
		Play.Launch ();
		// Boot moves on to scene 1, the menu, and the AdsManager singleton is the object found
		// under that name there.
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Play.Shown ("MenuManager"));
		Assert.Same (AdsManager.Instance.gameObject, GameObject.Find ("AdsManager"));
		Assert.Contains ("Unity Ads shows", Play.Run ("send AdsManager PauseAndExitNoFnWithChartBosst"));
		// The interstitial is used up by a show and loaded again by the repeating request.
		Assert.Contains ("AdMob interstitial shown", Play.Run ("send AdsManager ShowAdmobInterstitial"));
		// Nothing is loaded for this second show. The refill comes within one second, but after
		// the next show none comes in the following 11 seconds, only in the second after that.
		Assert.DoesNotContain ("ad:", Play.Run ("send AdsManager ShowAdmobInterstitial"));
		Assert.Contains ("AdMob interstitial shown", Play.Run ("wait 1", "send AdsManager ShowAdmobInterstitial"));
		Assert.DoesNotContain ("ad:", Play.Run ("wait 11", "send AdsManager ShowAdmobInterstitial"));
		Assert.Contains ("AdMob interstitial shown", Play.Run ("wait 1", "send AdsManager ShowAdmobInterstitial"));
	}

	/// <summary>
	/// Empties both ids and initializes both networks again, so neither can serve and requests fall
	/// through to the networks after them.
	/// </summary>
	static void WithoutUnityAdsAndHeyzap ()
	{
		AdsManager.Instance.UnityAdsId = "";
		AdsManager.Instance.HeyzapId = "";
		AdsManager.Instance.InitializeUnityAd ();
		AdsManager.Instance.InitializeHeyzapAd ();
	}

	[Fact]
	public void WaterfallsFallFromUnityToHeyzapToChartboostToAdmob ()
	{
		Play.Launch ();
		// With only the Unity Ads id empty, the no-Chartboost path falls to Heyzap video; with
		// Heyzap gone too, it falls to the AdMob interstitial.
		AdsManager.Instance.UnityAdsId = "";
		AdsManager.Instance.InitializeUnityAd ();
		Assert.Contains ("Heyzap video shown", Play.Run ("send AdsManager PauseAndExitNoButtonFnWithoutChartboost"));
		WithoutUnityAdsAndHeyzap ();
		Assert.Contains ("AdMob interstitial shown", Play.Run ("send AdsManager PauseAndExitNoButtonFnWithoutChartboost"));
		// The one-second wait lets the interstitial used above load again. Between them, the three
		// Chartboost-path calls must show both Chartboost formats and that interstitial, in any
		// order.
		string log = Play.Run ("wait 1", "send AdsManager PauseAndExitNoFnWithChartBosst", "send AdsManager PauseAndExitNoFnWithChartBosst", "send AdsManager PauseAndExitNoFnWithChartBosst");
		Assert.Contains ("Chartboost rewarded video shown", log);
		Assert.Contains ("Chartboost interstitial shown", log);
		Assert.Contains ("AdMob interstitial shown", log);
	}

	[Fact]
	public void AdsTimeRotatesThroughTheWaterfallsThreeSteps ()
	{
		Play.Launch ();
		WithoutUnityAdsAndHeyzap ();
		// With only AdMob left, the no-Chartboost path steps the AdsTime pref 0 to 1 to 2 and back
		// to 0. The first step shows the interstitial, the second shows nothing, and the third is
		// not checked for ads.
		Assert.Contains ("AdMob interstitial shown", Play.Run ("send AdsManager LevelFailedAndClearAdsWithOutChartBoost"));
		Assert.Equal (1, Play.Pref ("AdsTime"));
		Assert.DoesNotContain ("ad:", Play.Run ("send AdsManager LevelFailedAndClearAdsWithOutChartBoost"));
		Assert.Equal (2, Play.Pref ("AdsTime"));
		Play.Run ("send AdsManager LevelFailedAndClearAdsWithOutChartBoost");
		Assert.Equal (0, Play.Pref ("AdsTime"));

		// After a second to reload the interstitial, the Chartboost path at AdsTime 0 shows the
		// rewarded video and moves to 1.
		Assert.Contains ("Chartboost rewarded video shown", Play.Run ("wait 1", "send AdsManager LevelCompleteAndFailedAdWithChartBoost"));
		Assert.Equal (1, Play.Pref ("AdsTime"));
		// A loaded interstitial ends the step without moving AdsTime on.
		Assert.Contains ("AdMob interstitial shown", Play.Run ("send AdsManager LevelCompleteAndFailedAdWithChartBoost"));
		Assert.Equal (1, Play.Pref ("AdsTime"));
		Assert.Contains ("Chartboost interstitial shown", Play.Run ("send AdsManager LevelCompleteAndFailedAdWithChartBoost"));
		Assert.Equal (2, Play.Pref ("AdsTime"));
	}

	[Fact]
	public void BannerRewardedVideosAndRemovedAds ()
	{
		Play.Launch ();
		Assert.Contains ("banner hidden", Play.Run ("send AdsManager HideBanner"));
		Assert.Contains ("banner shown", Play.Run ("send AdsManager ShowBanner"));
		Assert.Contains ("Unity Ads shows rewardedVideo", Play.Run ("send AdsManager UnityRewardedvideo"));

		// With RemoveAds at 1 and a launch that keeps the prefs, every request, banner and
		// rewarded ones included, shows no ad, and the RemoveAds button is hidden.
		PlayerPrefs.SetInt ("RemoveAds", 1);
		Play.Launch (false);
		string log = Play.Run ("send AdsManager ShowBanner", "send AdsManager PauseAndExitNoFnWithChartBosst", "send AdsManager LevelCompleteAndFailedAdWithChartBoost",
			"send AdsManager LevelFailedAndClearAdsWithOutChartBoost", "send AdsManager UnityRewardedvideo", "send MenuManager WatchVideo", "wait 2", "send MenuManager setting");
		Assert.DoesNotContain ("ad:", log);
		Assert.False (Play.Shown ("RemoveAds"));
	}

	[Fact]
	public void FirstLaunchWritesDefaultsOnceAndASecondLaunchKeepsProgress ()
	{
		Play.Launch ();
		// A first launch writes First 1, TotalCash 0, LevelNumber 1, ToatalUnlockLevels 1 and
		// RateUs 0; the second launch must keep the values set in between.
		Assert.Equal (new [] { 1, 0, 1, 1, 0 }, new [] { Play.Pref ("First"), Play.Pref ("TotalCash"), Play.Pref ("LevelNumber"), Play.Pref ("ToatalUnlockLevels"), Play.Pref ("RateUs") });
		PlayerPrefs.SetInt ("TotalCash", 90);
		PlayerPrefs.SetInt ("ToatalUnlockLevels", 3);
		Play.Launch (false);
		Assert.Equal (90, Play.Pref ("TotalCash"));
		Assert.Equal (3, Play.Pref ("ToatalUnlockLevels"));
	}

	[Fact]
	public void MenuButtonsSwitchPanels ()
	{
		Play.Launch ();
		// Play opens the level panel and Back returns to the menu; Exit opens the escape panel and
		// No closes it back to the menu.
		Play.Run ("send MenuManager play", "wait 0.1");
		Assert.True (Play.Shown ("LevelPnl"));
		Assert.False (Play.Shown ("MenuPnl"));
		Play.Run ("send MenuManager Back", "wait 0.1");
		Assert.True (Play.Shown ("MenuPnl"));
		Play.Run ("send MenuManager Exit", "wait 0.1");
		Assert.True (Play.Shown ("EscapePnl"));
		Play.Run ("send MenuManager No", "wait 0.1");
		Assert.True (Play.Shown ("MenuPnl"));
		// WatchVideo shows an AdMob rewarded video, sets coinsBool and shows the RemoveAds button;
		// Exit then yes asks the host to quit.
		Assert.Contains ("AdMob rewarded video shown", Play.Run ("send MenuManager WatchVideo"));
		Assert.True (MenuManager.coinsBool);
		Assert.True (Play.Shown ("RemoveAds"));
		Play.Run ("send MenuManager Exit", "send MenuManager yes");
		Assert.True (Host.QuitRequested);

		// BuyPlayer loads scene 3, and Next sent in level 1 leads to the level panel.
		Play.Launch ();
		Play.Run ("send MenuManager BuyPlayer", "wait 0.1");
		Assert.Equal (3, Application.loadedLevel);
		Play.Level (1);
		Play.Run ("send GamePlay Next", "wait 0.1");
		Assert.True (Play.Shown ("LevelPnl"));
	}

	[Fact]
	public void VolumeSlidersAreSavedAndReadByTheGame ()
	{
		Play.Launch ();
		// The settings sliders save music at 0.3 and sound at 0.6. The music value reaches both
		// the menu music and the level's Gamesource, and the sound value reaches the button sound.
		Play.Run ("send MenuManager setting", "wait 0.1", "send MusicSlider SetValueWithoutNotify 0.3", "send SoundSlider SetValueWithoutNotify 0.6", "wait 0.1");
		Assert.Equal (0.3f, PlayerPrefs.GetFloat ("MusicVolume"));
		Assert.Equal (0.3f, Play.Get<AudioSource> ("MusicAudioSource").volume);
		Play.Run ("send MenuManager playlevel 2", "wait 0.1");
		Assert.Equal (0.3f, Play.Get<AudioSource> ("Gamesource").volume);
		Assert.Equal (0.6f, Play.Get<AudioSource> ("ButtonSoundSource").volume);
	}
}
