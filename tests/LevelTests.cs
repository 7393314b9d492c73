/*
 * Plays single levels to check what each level sets up, the timed tutorial, the HUD, payouts and
 * unlocks on completion and failure, and the pause, restart and menu buttons. State is read back
 * through which objects are shown, UI texts, the GamePlay statics and the saved prefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	[Fact]
	public void PlaylevelSetsUpTheChosenLevel ()
	{
		Play.Level (1);
		Play.Run ("wait 1");
		// Level 1's countdown must start near 240 seconds: after one second it reads between 238.5
		// and 239.5.
		Assert.InRange (GamePlay.manager.Timer, 238.5f, 239.5f);
		Assert.StartsWith ("Hello Spider Hero", GamePlay.manager.DiscriptionText.text);
		Assert.Equal (1, MenuManager.LevelNo);
		// Level 1 puts the player at x 200 and shows its own level object and the description
		// panel, but not the fly button.
		Assert.Equal (200f, GameObject.Find ("Player").transform.position.x);
		Assert.True (Play.Shown ("L1") && Play.Shown ("DesPnl"));
		Assert.False (Play.Shown ("Fly"));

		Play.Level (3);
		Assert.True (Play.Shown ("L3") && Play.Shown ("Fly") && Play.Shown ("flyDes"));
		Assert.False (Play.Shown ("L1"));

		// No set-up for level 21: the timer stays at 0 and the game is over at once.
		Play.Level (21);
		// The fail panel must not be up 2.5 seconds after the game ends but must be by 3.5; the
		// other end-of-level facts wait the same 2.5 seconds first.
		Play.Run ("wait 2.5");
		Assert.False (Play.Shown ("FailPnl"));
		Play.Run ("wait 1");
		Assert.True (Play.Shown ("FailPnl"));
	}

	[Fact]
	public void TutorialRevealsTheControlsInTurnThenEnds ()
	{
		Play.Level (1);
		Assert.False (Play.Shown ("Run") || Play.Shown ("Punch") || Play.Shown ("Kick"));
		// Tutorial steps are timed from the level start: map hint at 1 second, walk at 4, run at
		// 8, punch at 12, kick at 16 and the closing button at 20. Each step hides the control
		// shown before it.
		Play.Run ("wait 1");
		Assert.Equal ("Use This Map to locate Enemies with Red Dots", Play.Get<Text> ("TutorialText").text);
		Assert.True (Play.Shown ("ArrowMap"));
		Play.Run ("wait 3");
		Assert.True (Play.Shown ("ArrowWalk") && !Play.Shown ("ArrowMap"));
		Play.Run ("wait 4");
		Assert.True (Play.Shown ("Run") && Play.Shown ("ArrowRun"));
		Play.Run ("wait 4");
		Assert.True (Play.Shown ("Punch") && !Play.Shown ("Run"));
		Play.Run ("wait 4");
		Assert.True (Play.Shown ("Kick") && !Play.Shown ("Punch"));
		Play.Run ("wait 4");
		Assert.True (Play.Shown ("TutorialButton") && !Play.Shown ("Kick"));
		// The Tutorial pref is still 0 at 20 seconds and becomes 1 by 23, when the panel closes
		// and all three blow buttons come back.
		Assert.Equal (0, Play.Pref ("Tutorial"));
		Play.Run ("wait 3");
		Assert.Equal (1, Play.Pref ("Tutorial"));
		Assert.False (Play.Shown ("TutorialPnl"));
		Assert.True (Play.Shown ("Run") && Play.Shown ("Punch") && Play.Shown ("Kick"));

		// Level 2 opens the tutorial panel, and the ok message closes it at once.
		Play.Level (2);
		Assert.True (Play.Shown ("TutorialPnl"));
		Play.Run ("send GamePlay ok");
		Assert.False (Play.Shown ("TutorialPnl"));
	}

	[Fact]
	public void HudShowsTimeHealthAndBlowsOnlyOnTheGround ()
	{
		Play.Level (1, 1);
		Play.Run ("wait 1");
		// 239 seconds left reads as 03 : 59, minutes and seconds after a leading space.
		Assert.Equal (" 03 : 59", Play.Get<Text> ("TimerText").text);
		// One hit from Enemy1's attack leaves the health slider at 95; the blow buttons hide while
		// flying and return when Fly is sent a second time.
		Play.Run ("send Enemy1 FncAttack true", "touch Attack1 Player", "wait 0.1");
		Assert.Equal (95f, Play.Get<Slider> ("HealthSlider").value);
		Assert.True (Play.Shown ("Punch") && Play.Shown ("Kick"));
		Play.Run ("send Player Fly", "wait 0.1");
		Assert.False (Play.Shown ("Punch") || Play.Shown ("Kick"));
		Play.Run ("send Player Fly", "wait 0.1");
		Assert.True (Play.Shown ("Punch") && Play.Shown ("Kick"));
	}

	[Fact]
	public void LevelCompleteAddsTheScoreOnceAndUnlocksTheNext ()
	{
		Play.Level (1, 1);
		// Touching both rings completes level 1. The panel is not up at 2.5 seconds but is by 4.5,
		// paying 60 into TotalCash, raising the unlock count to 2 and marking level2.
		Play.Run ("touch Player Ring1", "touch Player Ring2", "wait 2.5");
		Assert.False (Play.Shown ("CompletePnl"));
		Play.Run ("wait 1", "wait 1");
		Assert.True (Play.Shown ("CompletePnl") && Play.Shown ("NextButton"));
		Assert.Equal ("TotalCash : 60", Play.Get<Text> ("TotalCashText").text);
		Assert.Equal (60, Play.Pref ("TotalCash"));
		Assert.Equal (2, Play.Pref ("ToatalUnlockLevels"));
		Assert.Equal (1, Play.Pref ("level2"));

		// An even level not yet rated asks for a rating first; RateNo leaves it unrated.
		// A pause and resume before it does not let time run behind the panel.
		Play.Run ("send GamePlay Next", "wait 0.1", "send MenuManager playlevel 2", "wait 0.1", "send GamePlay pause", "send GamePlay Resume", "wait 0.1", "touch Player Ring1", "touch Player Ring2", "touch Player Point1", "wait 3.5");
		Assert.True (Play.Shown ("RatePnl") && !Play.Shown ("CompletePnl"));
		float timer = GamePlay.manager.Timer;
		Play.Run ("wait 1");
		Assert.Equal (timer, GamePlay.manager.Timer);
		Play.Run ("send GamePlay RateNo", "wait 0.1");
		Assert.True (Play.Shown ("CompletePnl"));
		Assert.Equal (0, Play.Pref ("RateUs"));
		// Level 2's three pickups add 90, taking TotalCash from 60 to 150; level 1's 60 is not
		// added again.
		Assert.Equal (150, Play.Pref ("TotalCash"));
		// Level 4 is even as well, and answering Rate saves RateUs as 1 before the completion
		// panel shows.
		Play.Run ("send GamePlay Next", "wait 0.1", "send MenuManager playlevel 4", "wait 0.1", "touch Player Ring1", "touch Player Ring2", "touch Player Point1", "touch Player Point2", "wait 3.5", "send GamePlay Rate", "wait 0.1");
		Assert.Equal (1, Play.Pref ("RateUs"));
		Assert.True (Play.Shown ("CompletePnl"));

		Play.Run ("send GamePlay Next", "wait 0.1", "send MenuManager playlevel 20", "wait 0.1");
		// A score of 870 alone completes level 20, and its completion panel has no Next button.
		GamePlay.Score = 870;
		Play.Run ("wait 3.5");
		Assert.True (Play.Shown ("CompletePnl") && !Play.Shown ("NextButton"));
	}

	[Fact]
	public void LevelFailedAtNoHealthAddsTheScoreOnce ()
	{
		Play.Level (1, 1);
		// Point1 scores 30 before twenty hits like the one that takes the slider to 95 in the HUD
		// fact. The fail panel is not up at 2.5 seconds but is by 5.5, and TotalCash gets the 30
		// once.
		Play.Run ("touch Player Point1", "send Enemy1 FncAttack true");
		for (int i = 0; i < 20; i++)
			Play.Run ("touch Attack1 Player");
		Play.Run ("wait 2.5");
		Assert.False (Play.Shown ("FailPnl"));
		Play.Run ("wait 1", "wait 2");
		Assert.True (Play.Shown ("FailPnl"));
		Assert.Equal (30, Play.Pref ("TotalCash"));
		Assert.Equal ("LevelCash : 30", Play.Get<Text> ("Levelfailcashtext").text);
	}

	[Fact]
	public void PauseFreezesTimeAndTheButtonsLeaveOrRestartTheLevel ()
	{
		Play.Level (1, 1);
		// Pausing shows a Unity ad and holds the countdown; after Resume, a second of play lowers
		// it again and the game panel returns.
		Assert.Contains ("Unity Ads shows", Play.Run ("send GamePlay pause", "wait 0.1"));
		Assert.True (Play.Shown ("PausePnl"));
		float timer = GamePlay.manager.Timer;
		Play.Run ("wait 1");
		Assert.Equal (timer, GamePlay.manager.Timer);
		Play.Run ("send GamePlay Resume", "wait 1");
		Assert.True (GamePlay.manager.Timer < timer && Play.Shown ("GamePnl") && !Play.Shown ("PausePnl"));
		Play.Run ("send GamePlay Desok");
		Assert.False (Play.Shown ("DesPnl"));

		// Restart reloads scene 2 with the score back at 0 and the touched ring shown again; Menu
		// then opens the menu panel.
		Play.Run ("touch Player Ring1", "send GamePlay Restart", "wait 0.1");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (0, GamePlay.Score);
		Assert.True (Play.Shown ("Ring1") && Play.Shown ("DesPnl"));
		Play.Run ("send GamePlay Menu", "wait 0.1");
		Assert.True (Play.Shown ("MenuPnl"));
	}
}
