/*
 * Runs one level: Awake reads the saved level number and sets that level's score target,
 * countdown, briefing and spawn point, and on level 1 with the tutorial unfinished stages a timed
 * tutorial. Each Update counts the timer down, mirrors health into a slider, and checks for
 * failure (health at or below zero, or under one second left) or completion (static Score equal to
 * the target); either starts a 3-second coroutine that names a panel in Pnl. Button handlers also
 * write Pnl, and Update applies it next frame by switching panels, setting Time.timeScale and,
 * once per level, adding Score to the saved cash.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using System.Collections.Generic;


public class GamePlay : MonoBehaviour {

	//***************************GUI Panels*************************//

	public GameObject GamePnl;
	public GameObject NextButton;
	public GameObject LoadingPnl;
	public GameObject CompletePnl;
	public GameObject FailPnl;
	public GameObject PausePnl;
	public GameObject RatePnl;
	public GameObject DesPnl;

	//***************************GUI Panels*************************//


	public GameObject Player;
	/// <summary>
	/// Spawn transforms indexed by level number minus one, so level 20 needs at least 20 entries;
	/// Awake copies position and rotation from the chosen one onto Player.
	/// </summary>
	public GameObject[] PlayerPoints;



	/// <summary>
	/// Seconds left in the level. Awake sets it per level and Update subtracts scaled frame time,
	/// so it stops while timeScale is 0; below 1 the level fails.
	/// </summary>
	public float Timer;
	private Text TimeText;
	public Text TimerText;
	public Text TutorialText;
	public Text DiscriptionText;


	//***************************Health System***********************//
	public HealthSystem Health;
	/// <summary>
	/// Mirrors Health.CurrentHp each frame; the fail check reads this slider rather than Health, so
	/// it sees the value after the slider clamps it to its range.
	/// </summary>
	public Slider sliderH;
	//***************************Health System***********************//

	//***************************Score System***********************//
	public static int Score;
	public Text ScoreText;

	//***************************Score System***********************//

	public GameObject TutorialButton;


	private bool DeathPlayer;

	public Text LevelCashText;

	public Text Levelfailcashtext;

	public GameObject TutorialPnl;

	public GameObject ArrowRun;
	public GameObject ArrowMap;
	public GameObject ArrowKick;
	public GameObject ArrowPunch;
	public GameObject ArrowWalk;
	public GameObject ArrowFly;

//***************************Coin System**********************************//

	private int TotalCash;
	private int LevelCash;
	private int failCash;

//***************************Coin System**********************************//

	private int totalcash;

	public int TotalEnemy;
	public int Level;

	public GameObject L1,L2,L3,L4,L5,L6,L7,L8,L9,L10,L11,L12,L13,L14,L15,L16,L17,L18,L19,L20;

	public Text TotalCashText;
	public Text TotalfailText;


	/// <summary>
	/// Name of the panel Update should show next; buttons and coroutines only write it. The GamePnl
	/// case clears it after applying, while Complete, Fail and Pause stay set and are reapplied
	/// every frame.
	/// </summary>
	private string Pnl;

	/// <summary>
	/// Static, so its value outlives the scene load started by Next; Awake resets it to false.
	/// </summary>
	public static bool NextButtonClicked;



	public AudioSource Gamesource;
	public AudioSource ButtonSoundSource;
	public AudioClip Levelcomp;
	public AudioClip LevelFail;
	/// <summary>
	/// Guards the Complete case so the saved cash and the sound are handled once, even though that
	/// case runs every frame while the panel stays set.
	/// </summary>
	bool boolCmp;
	/// <summary>
	/// The same once-only guard for the Fail case.
	/// </summary>
	bool boolFail;

	public AudioClip ButtonSound;

	public GameObject Run, Map, Kick, Punch, Fly, flyDes;

	private MoveBehaviour moveBehaviourScript;

	/// <summary>
	/// Set in Awake so other components can reach this instance from their Start; it points at the
	/// most recently awakened GamePlay.
	/// </summary>
	public static GamePlay manager;



	void Awake ()
	{
		// Volumes come from saved preferences; a missing key reads as 0.
		Gamesource.volume = PlayerPrefs.GetFloat ("MusicVolume");
		ButtonSoundSource.volume = PlayerPrefs.GetFloat ("SoundVolume");

		manager = this;

		// Time.timeScale is global and survives a scene load, and the Complete, Fail and Pause
		// panels set it to 0, so the level starts from 1 here.
		Time.timeScale = 1f;

		DesPnl.gameObject.SetActive(true);

		NextButtonClicked = false;

		DeathPlayer = true;

		sliderH.value = Health.CurrentHp;
		// Both guards start armed for this level.
		boolCmp = true;
		boolFail = true;

		moveBehaviourScript = FindObjectOfType<MoveBehaviour> ();

		// Score is static and would otherwise carry the previous level's value into this one.
		Score = 0;
		Timer = 0f;

		// Tutorial 0 means the tutorial has not finished. Invoke defers the call that shows
		// TutorialPnl, so it runs after the level-1 block below has hidden the panel.
		if (PlayerPrefs.GetInt ("Tutorial") == 0) {
			Invoke ("Tutorial", 0f);	


			// On level 1 all action buttons and arrows start hidden except the map; Update reveals
			// them step by step.
			if (PlayerPrefs.GetInt ("LevelNumber") == 1) {

				Run.SetActive (false);
				Fly.SetActive (false);
				Map.SetActive (true);
				Kick.SetActive (false);
				Punch.SetActive (false);

				TutorialButton.SetActive (false);
				TutorialPnl.SetActive (false);
				ArrowRun.SetActive (false);
				ArrowWalk.SetActive (false);
				ArrowFly.SetActive (false);
				ArrowPunch.SetActive (false);
				ArrowKick.SetActive (false);
				ArrowMap.SetActive (false);
		


			}


		}

		// Each block sets the level's score target in TotalCash, the countdown, the briefing, the
		// spawn from PlayerPoints at level minus one, and activates the matching L object.
		// Example: level 3 gives a target of 240, 240 seconds and PlayerPoints[2]. A level number
		// outside 1 to 20 matches no block and leaves Timer at 0, so the first Update fails the
		// level.
		if (PlayerPrefs.GetInt ("LevelNumber") == 1) {
			Timer = 240f;
			TotalCash = 60;
			DiscriptionText.text = "Hello Spider Hero, your task is to fight with 2 enemies to clear this level";
			Fly.SetActive (false);
			Player.transform.position = PlayerPoints [0].transform.position;
			Player.transform.rotation = PlayerPoints [0].transform.rotation;
			L1.gameObject.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("LevelNumber") == 2) {
			Fly.SetActive (false);
			TotalCash = 90;
			Timer = 240f;
			DiscriptionText.text = "Hero, we believe in your super fighting skills fight with 3 dangerous enemies to clear this level.";
			Player.transform.position = PlayerPoints [1].transform.position;
			Player.transform.rotation = PlayerPoints [1].transform.rotation;
			L2.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 3) {
			TotalCash = 240;
			Timer = 240f;
			// Only level 3 shows the fly arrow and flyDes; levels 1 and 2 hide Fly.
			ArrowFly.gameObject.SetActive (true);
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the points over city to complete this awesome level";
			Player.transform.position = PlayerPoints [2].transform.position;
			Player.transform.rotation = PlayerPoints [2].transform.rotation;
			L3.gameObject.SetActive (true);
			flyDes.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 4) {
			TotalCash = 120;
			Timer = 240f;
			Fly.gameObject.SetActive (true);

			DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the Rings";
			Player.transform.position = PlayerPoints [3].transform.position;
			Player.transform.rotation = PlayerPoints [3].transform.rotation;
			L4.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 5) {
			TotalCash = 60;
			Timer = 240f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Hero, we have an emergency somewhere in the city, please rescue the citizen to hospital immediately";
			Player.transform.position = PlayerPoints [4].transform.position;
			Player.transform.rotation = PlayerPoints [4].transform.rotation;
			L5.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 6) {
			TotalCash = 150;
			Timer = 210f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " City police is calling for support. Hero, we need you to help them out against gangsters";
			Player.transform.position = PlayerPoints [5].transform.position;
			Player.transform.rotation = PlayerPoints [5].transform.rotation;
			L6.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 7) {
			TotalCash = 180;
			Timer = 210f;
			DiscriptionText.text = " Hero, its your duty to fly around the city and fight with criminals to provide safety";
			Fly.gameObject.SetActive (true);
			Player.transform.position = PlayerPoints [6].transform.position;
			Player.transform.rotation = PlayerPoints [6].transform.rotation;
			L7.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 8) {
			TotalCash = 150;
			Timer = 210f;
			DiscriptionText.text = "Gangster Boss is continuously making trouble in the city. Hero, teach them a lesson by fighting with them and taking them down";
			Fly.gameObject.SetActive (true);
			Player.transform.position = PlayerPoints [7].transform.position;
			Player.transform.rotation = PlayerPoints [7].transform.rotation;
			L8.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 9) {
			TotalCash = 210;
			Timer = 210f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Hero, your task to complete this level is to rescue the citizen and fight with gangster boss";
			Player.transform.position = PlayerPoints [8].transform.position;
			Player.transform.rotation = PlayerPoints [8].transform.rotation;
			L9.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 10) {
			TotalCash = 300;
			Timer = 300f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Lets have a final fight with Criminals in the given time to complete this super fighting mission";
			Player.transform.position = PlayerPoints [9].transform.position;
			Player.transform.rotation = PlayerPoints [9].transform.rotation;
			L10.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 11) {
			TotalCash = 360;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the Rings";
			Player.transform.position = PlayerPoints [10].transform.position;
			Player.transform.rotation = PlayerPoints [10].transform.rotation;
			L11.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 12) {
			TotalCash = 240;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Hello Spider Hero, your task is to fight with Criminals to clear this level";
			Player.transform.position = PlayerPoints [11].transform.position;
			Player.transform.rotation = PlayerPoints [11].transform.rotation;
			L12.gameObject.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("LevelNumber") == 13) {
			TotalCash = 540;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the Rings";
			Player.transform.position = PlayerPoints [12].transform.position;
			Player.transform.rotation = PlayerPoints [12].transform.rotation;
			L13.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 14) {
			TotalCash = 300;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Hello Spider Hero, your task is to fight with enemies to clear this level";
			Player.transform.position = PlayerPoints [13].transform.position;
			Player.transform.rotation = PlayerPoints [13].transform.rotation;
			L14.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 15) {
			TotalCash = 210;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " City police is calling for support. Hero, we need you to help them out against gangsters";
			Player.transform.position = PlayerPoints [14].transform.position;
			Player.transform.rotation = PlayerPoints [14].transform.rotation;
			L15.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 16) {
			TotalCash = 720;
			Timer = 300f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Flying is best ability of Super Spider Hero, Show your flying skills by moving through the points over city to complete this awesome level";
			Player.transform.position = PlayerPoints [15].transform.position;
			Player.transform.rotation = PlayerPoints [15].transform.rotation;
			L16.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 17) {
			TotalCash = 270;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Hero, we have an emergency somewhere in the city, please rescue the citizen to hospital immediately";
			Player.transform.position = PlayerPoints [16].transform.position;
			Player.transform.rotation = PlayerPoints [16].transform.rotation;
			L17.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 18) {
			TotalCash = 300;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Hero, we believe in your super fighting skills fight with  dangerous enemies to clear this level";
			Player.transform.position = PlayerPoints [17].transform.position;
			Player.transform.rotation = PlayerPoints [17].transform.rotation;
			L18.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 19) {
			TotalCash = 150;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Gangster Boss is continuously making trouble in the city. Hero, teach them a lesson by fighting with them and taking them down";
			Player.transform.position = PlayerPoints [18].transform.position;
			Player.transform.rotation = PlayerPoints [18].transform.rotation;
			L19.gameObject.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("LevelNumber") == 20) {
			TotalCash = 870;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Flying is best ability of Super Spider Hero, Show your flying skills by moving through the points over city to complete this awesome level";
			Player.transform.position = PlayerPoints [19].transform.position;
			Player.transform.rotation = PlayerPoints [19].transform.rotation;
			L20.gameObject.SetActive (true);
		}
	}

	void Start ()
	{
	}

	void Update ()
	{
		
		// After the tutorial, Punch and Kick are shown only while PlayerCombat reports the player
		// grounded, so they hide in the air.
		if (PlayerPrefs.GetInt ("Tutorial") == 1) {
			if (Player.GetComponent<PlayerCombat> ().isGrounded) {
				Punch.SetActive (true);
				Kick.SetActive (true);
			} else {
				Punch.SetActive (false);
				Kick.SetActive (false);

			}
		} 

		sliderH.value = Health.CurrentHp;

		// Level-1 tutorial timeline, keyed to seconds since load. Every stage check runs in order
		// each frame, so the latest stage passed wins. At 12 s the 3, 7 and 11 s blocks all run,
		// and the punch text is the one left showing.
		if (PlayerPrefs.GetInt ("Tutorial") == 0) {
			if (PlayerPrefs.GetInt ("LevelNumber") == 1 && Time.timeSinceLevelLoad > 0.7f) {
				// Keeps the panel on until 23 s; the map hint is overwritten from 3 s on.
				if (Time.timeSinceLevelLoad < 23f) {
					TutorialPnl.SetActive (true);



					TutorialText.text = "Use This Map to locate Enemies with Red Dots";
					Map.SetActive (true);
					ArrowMap.SetActive (true);

						}

					if (Time.timeSinceLevelLoad > 3f) {
					TutorialText.text = "Move Your Player Using JoyStick";
					
					ArrowMap.SetActive (false);
					ArrowWalk.SetActive (true);
				}

				if (Time.timeSinceLevelLoad > 7f) {

					TutorialText.text = "Use this Button to Run faster";

					Run.SetActive (true);
					ArrowMap.SetActive (false);
					ArrowWalk.SetActive (false);
					ArrowRun.SetActive (true);
					
				}

				if (Time.timeSinceLevelLoad > 11f) {
					TutorialText.text = "Punch Enemy by Pressing this Button";


					Punch.SetActive (true);
					Run.SetActive (false);
					ArrowMap.SetActive (false);
					ArrowWalk.SetActive (false);
					ArrowRun.SetActive (false);
					ArrowPunch.SetActive (true);

				}

				if (Time.timeSinceLevelLoad > 15f) {


					TutorialText.text = "Kick Enemy by Pressing this Button";


					Kick.SetActive (true);
					Punch.SetActive (false);
					Run.SetActive (false);
					ArrowMap.SetActive (false);
					ArrowWalk.SetActive (false);
					ArrowRun.SetActive (false);
					ArrowPunch.SetActive (false);
					ArrowKick.SetActive (true);

				}

				// At 19 s every hint and button is hidden and TutorialButton appears.
				if (Time.timeSinceLevelLoad > 19f) {

					TutorialText.text = "Good luck hero, you are good to go ";
					TutorialButton.SetActive (true);

					Kick.SetActive (false);
					Punch.SetActive (false);
					Run.SetActive (false);
					ArrowMap.SetActive (false);
					ArrowWalk.SetActive (false);
					ArrowRun.SetActive (false);
					ArrowPunch.SetActive (false);
					ArrowKick.SetActive (false);

				}


				// Past 23 s the tutorial is saved as done. From the next frame the grounded check
				// above drives Punch and Kick, and this timeline stops.
				if (Time.timeSinceLevelLoad > 23f) {
			
					PlayerPrefs.SetInt ("Tutorial", 1);
					Kick.SetActive (true);
					Punch.SetActive (true);
					Run.SetActive (true);
					TutorialPnl.SetActive (false);



				}
			}
		}


		// Uses scaled frame time, so the countdown freezes while timeScale is 0.
		Timer -= Time.deltaTime;

		// For example, Timer 125.6 rounds to 126 s, shown as " 02 : 06"; 179.6 shows " 03 : 00".
		float finalMinutes = Mathf.Floor (Mathf.RoundToInt (Timer) / 60f);
		float finalSeconds = Mathf.RoundToInt (Timer) % 60;
		TimerText.text = " " + finalMinutes.ToString ("00") + " : " + finalSeconds.ToString ("00");



		// Applies the panel requested in Pnl; a null or unknown name changes nothing.
		switch (Pnl) {
		case "GamePnl":

			// Resume sets the time scale to 0, and this case brings it back to 1 on the next
			// Update, once, so that a later panel's frozen time is kept.
			Time.timeScale = 1f;
		
			GamePnl.gameObject.SetActive (true);
			LoadingPnl.gameObject.SetActive (false);
			CompletePnl.gameObject.SetActive (false);
			FailPnl.gameObject.SetActive (false);
			PausePnl.gameObject.SetActive (false);
			Pnl = null;
			break;

		// Pnl stays set here; the scene load requested along with it ends this scene.
		case "LoadingPnl":

			GamePnl.gameObject.SetActive (false);

			LoadingPnl.gameObject.SetActive (true);
			CompletePnl.gameObject.SetActive (false);
			FailPnl.gameObject.SetActive (false);
			PausePnl.gameObject.SetActive (false);
			break;

		case "CompletePnl":
			Time.timeScale = 0f;

			// Adds the level's Score to the saved total once. For example, a saved 500 and a Score
			// of 60 become 560, and the following frames only redraw the texts.
			if (boolCmp) {
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + Score);
				LevelComp ();
				boolCmp = false;
			}


			GamePnl.gameObject.SetActive (false);

			LoadingPnl.gameObject.SetActive (false);
			CompletePnl.gameObject.SetActive (true);
			FailPnl.gameObject.SetActive (false);
			PausePnl.gameObject.SetActive (false);

			TotalCashText.text = "TotalCash : " + PlayerPrefs.GetInt ("TotalCash");
			LevelCashText.text = " LevelCash : " + Score;

			break;

		case "FailPnl":
			Time.timeScale = 0f;
			// Same once-only pattern: on failure, the Score earned so far is still added to the
			// saved total.
			if (boolFail) {
				
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + Score);
				Levelfail ();
				boolFail = false;
			}


			GamePnl.gameObject.SetActive (false);

			LoadingPnl.gameObject.SetActive (false);
			CompletePnl.gameObject.SetActive (false);
			FailPnl.gameObject.SetActive (true);
			PausePnl.gameObject.SetActive (false);

			TotalfailText.text = "TotalCash : " + PlayerPrefs.GetInt ("TotalCash");
			Levelfailcashtext.text = "LevelCash : " + Score;

			break;

		case "PausePnl":
			Time.timeScale = 0f;

			GamePnl.gameObject.SetActive (false);

			LoadingPnl.gameObject.SetActive (false);
			CompletePnl.gameObject.SetActive (false);
			FailPnl.gameObject.SetActive (false);
			PausePnl.gameObject.SetActive (true);
			break;
		}

		// Failure is tested before completion, so in a frame where time runs out and Score reaches
		// the target together, the level fails. These checks repeat every frame while true,
		// starting a new 3-second coroutine each frame.
		if (sliderH.value <= 0 || Timer < 1) {
			StartCoroutine (GameOver ());
		
		if (DeathPlayer) {

				DeathPlayer = false;
		
			}
		} else if (Score == TotalCash) {

			StartCoroutine (LevelComplete ());

			// The unlock count grows only when it equals the current level, so replaying an
			// earlier level unlocks nothing. After one increment the equality no longer holds on
			// later frames.
			if (PlayerPrefs.GetInt ("ToatalUnlockLevels") == (PlayerPrefs.GetInt ("LevelNumber"))) {
				PlayerPrefs.SetInt ("ToatalUnlockLevels", PlayerPrefs.GetInt ("ToatalUnlockLevels") + 1);
			}


		}

		// Each frame writes the flag for the level after MenuManager.LevelNo; for example, LevelNo
		// 3 sets level4 to 1. Values outside 1 to 14 write nothing.
		if (MenuManager.LevelNo == 1) {
			PlayerPrefs.SetInt ("level2", 1);
		} else if (MenuManager.LevelNo == 2) {
			PlayerPrefs.SetInt ("level3", 1);
		} else if (MenuManager.LevelNo == 3) {
			PlayerPrefs.SetInt ("level4", 1);
		} else if (MenuManager.LevelNo == 4) {
			PlayerPrefs.SetInt ("level5", 1);
		} else if (MenuManager.LevelNo == 5) {
			PlayerPrefs.SetInt ("level6", 1);
		} else if (MenuManager.LevelNo == 6) {
			PlayerPrefs.SetInt ("level7", 1);
		} else if (MenuManager.LevelNo == 7) {
			PlayerPrefs.SetInt ("level8", 1);
		} else if (MenuManager.LevelNo == 8) {
			PlayerPrefs.SetInt ("level9", 1);
		} else if (MenuManager.LevelNo == 9) {
			PlayerPrefs.SetInt ("level10", 1);
		} else if (MenuManager.LevelNo == 10) {
			PlayerPrefs.SetInt ("level11", 1);
		} else if (MenuManager.LevelNo == 11) {
			PlayerPrefs.SetInt ("level12", 1);
		} else if (MenuManager.LevelNo == 12) {
			PlayerPrefs.SetInt ("level13", 1);
		} else if (MenuManager.LevelNo == 13) {
			PlayerPrefs.SetInt ("level14", 1);
		} else if (MenuManager.LevelNo == 14) {
			PlayerPrefs.SetInt ("level15", 1);
		}

	}

	public void GokuAd ()
	{

	}

	public void CarAD ()
	{
	}

	/// <summary>
	/// Only requests the pause panel; the freeze happens in Update's PausePnl case.
	/// </summary>
	public void pause ()
	{
		ButtonSoundSource.PlayOneShot (ButtonSound);
		AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost();
		Pnl = "PausePnl";
	}

	/// <summary>
	/// Closes the briefing panel that Awake shows and sets time running.
	/// </summary>
	public void Desok ()
	{
		Time.timeScale = 1;
		ButtonSoundSource.PlayOneShot (ButtonSound);
		DesPnl.gameObject.SetActive (false);
	}


	/// <summary>
	/// The time scale is reset before reloading because it persists into the reloaded scene.
	/// </summary>
	public void Restart ()
	{
		Time.timeScale = 1f;
		ButtonSoundSource.PlayOneShot (ButtonSound);
		AdsManager.Instance.LevelFailedAndClearAdsWithOutChartBoost();
		Pnl = "LoadingPnl";

		// Reloads the current scene by index, so Awake runs again and rereads the level number.
		Application.LoadLevel (Application.loadedLevel);

	}

	public void Resume ()
	{
		ButtonSoundSource.PlayOneShot (ButtonSound);
		Pnl = "GamePnl";
		Time.timeScale = 0f;


	}

	public void Menu ()
	{
		Time.timeScale = 1f;
		AdsManager.Instance.LevelFailedAndClearAdsWithOutChartBoost();
		ButtonSoundSource.PlayOneShot (ButtonSound);
		Pnl = "LoadingPnl";

		Application.LoadLevel ("Menu");


	}

	/// <summary>
	/// Same as Menu, except it raises NextButtonClicked first.
	/// </summary>
	public void Next ()
	{
		Time.timeScale = 1f;
		AdsManager.Instance.LevelFailedAndClearAdsWithOutChartBoost();
		ButtonSoundSource.PlayOneShot (ButtonSound);
		NextButtonClicked = true;
		Pnl = "LoadingPnl";

		Application.LoadLevel ("Menu");


	}

	/// <summary>
	/// Saving RateUs as 1 stops LevelComplete from showing the rating panel again; the complete
	/// panel then appears on the next Update.
	/// </summary>
	public void Rate ()
	{
		RatePnl.SetActive (false);
		Pnl = "CompletePnl";
		PlayerPrefs.SetInt ("RateUs", 1);
	}




	/// <summary>
	/// WaitForSeconds runs on scaled time, so a pause during the 3 seconds delays the fail panel.
	/// </summary>
	IEnumerator GameOver ()
	{
		yield return new WaitForSeconds (3f);
		Pnl = "FailPnl";
	}

	IEnumerator LevelComplete ()
	{
		yield return new WaitForSeconds (3f);
		// The last level hides NextButton.
		if (PlayerPrefs.GetInt ("LevelNumber") == 20) {
			NextButton.SetActive (false);
		}

		// On even levels, until the player has rated, time is frozen and the rating panel is shown
		// instead; Rate or RateNo then request the complete panel. Example: level 4 with RateUs 0
		// shows it, while level 5 goes straight to CompletePnl.
		if (PlayerPrefs.GetInt ("LevelNumber") % 2 == 0 && PlayerPrefs.GetInt ("RateUs") == 0) {
			Time.timeScale = 0.0f;
			RatePnl.SetActive (true);
		} else {
			Pnl = "CompletePnl";
		}

	}


	public void RateNo ()
	{
		Pnl = "CompletePnl";
		ButtonSoundSource.PlayOneShot (ButtonSound);

	}

	/// <summary>
	/// Sets the clip and also plays it once through PlayOneShot.
	/// </summary>
	public void LevelComp ()
	{
		Gamesource.clip = Levelcomp;
		Gamesource.PlayOneShot (Levelcomp);
	}

	public void Levelfail ()
	{
		Gamesource.clip = LevelFail;
		Gamesource.PlayOneShot (LevelFail);
	}

	/// <summary>
	/// Awake calls this through Invoke by name, so renaming it breaks that call without a compile
	/// error.
	/// </summary>
	public void Tutorial ()
	{

		TutorialPnl.SetActive (true);
	}

	/// <summary>
	/// Hides the tutorial panel and plays the click through Gamesource rather than
	/// ButtonSoundSource.
	/// </summary>
	public void ok ()
	{

		TutorialPnl.SetActive (false);
		Gamesource.PlayOneShot (ButtonSound);
	}

	public void CBAds ()
	{
	}
}
