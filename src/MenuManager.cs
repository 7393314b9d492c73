/*
 * Runs the main menu: a string field names the active panel, button handlers change it, and Update
 * enables that panel each frame while disabling the other four. Start writes PlayerPrefs defaults
 * on first launch, restores saved volumes and picks the menu or level panel from
 * GamePlay.NextButtonClicked. Several handlers ask AdsManager.Instance for an ad, so that
 * singleton must already exist from an earlier scene. Level buttons save the chosen level and load
 * a fixed scene index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class MenuManager : MonoBehaviour {

	public GameObject MenuPnl;
	public GameObject settingPnl;
	public GameObject LoadingPnl;
	public GameObject EscapePnl;
	public GameObject LevelPnl;
	/// <summary>
	/// Static so the chosen level can still be read after playlevel loads another scene.
	/// </summary>
	public static int LevelNo=0;
	/// <summary>
	/// Holds a panel name; a value matching no case in Update leaves the panels as they are.
	/// </summary>
	private string pnl;
	/// <summary>
	/// Static flag raised by WatchVideo; as a static it keeps its value across scene loads.
	/// </summary>
	public static bool coinsBool;

	public Button RemoveAds;
	public AudioClip ButtonSound;
	public Slider MusicSlider;
	public Slider soundSlider;
	public AudioSource MusicAudioSource;
	public AudioSource SoundAudioSource;


	// Use this for initialization
	void Start () {
        Time.timeScale = 1f;
        // Makes music volume depend only on MusicSlider, unaffected by AudioListener.volume.
        MusicAudioSource.ignoreListenerVolume = true;
        MusicSlider.value = PlayerPrefs.GetFloat("MusicVolume", 1f);
        MusicAudioSource.volume = MusicSlider.value;

        soundSlider.value = PlayerPrefs.GetFloat("SoundVolume", 1f);
        SoundAudioSource.volume = soundSlider.value;

        // "First" reads 0 only until this block has run, so these defaults are written once per
        // saved PlayerPrefs.
        if (PlayerPrefs.GetInt("First", 0) == 0)
        {
            PlayerPrefs.SetInt("TotalCoins", 0);
            PlayerPrefs.SetInt("First", 1);
            PlayerPrefs.SetInt("TotalCash", 0);
            PlayerPrefs.SetInt("LevelNumber", 1);
            PlayerPrefs.SetInt("ToatalUnlockLevels", 1);
            PlayerPrefs.SetInt("RateUs", 0);

        }

        // Coming back from gameplay through the next button opens the level list instead of the
        // main menu.
        if (!GamePlay.NextButtonClicked)
        {
            pnl = "MenuPnl";
        }
        else if (GamePlay.NextButtonClicked) {
            pnl = "LevelPnl";
        }





    }
	
	// Update is called once per frame
	void Update () {

        // A Unity object tests false when unassigned or destroyed, so a missing slider skips its
        // step; volumes are saved to PlayerPrefs every frame.
        if (MusicSlider)
        {
           
            PlayerPrefs.SetFloat("MusicVolume", MusicSlider.value);
            MusicAudioSource.volume = MusicSlider.value;
        }
        if (soundSlider) {
            PlayerPrefs.SetFloat("SoundVolume", soundSlider.value);
            SoundAudioSource.volume = soundSlider.value;
        }
        // Checked every frame, so a change to "RemoveAds" while the menu is open hides the button
        // on the next frame.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            RemoveAds.gameObject.SetActive(false);
        }

        // Example: Back sets "MenuPnl", and on the next frame this case enables MenuPnl and
        // disables the other four panels.
        switch (pnl)
        {

            case "MenuPnl":
                MenuPnl.gameObject.SetActive(true);
                settingPnl.gameObject.SetActive(false);
                LoadingPnl.gameObject.SetActive(false);
                EscapePnl.gameObject.SetActive(false);
                LevelPnl.gameObject.SetActive(false);
                break;

            case "settingPnl":
                MenuPnl.gameObject.SetActive(false);
                settingPnl.gameObject.SetActive(true);
                LoadingPnl.gameObject.SetActive(false);
                EscapePnl.gameObject.SetActive(false);
                LevelPnl.gameObject.SetActive(false);
                break;

            case "LoadingPnl":
                MenuPnl.gameObject.SetActive(false);
                settingPnl.gameObject.SetActive(false);
                LoadingPnl.gameObject.SetActive(true);
                EscapePnl.gameObject.SetActive(false);
                LevelPnl.gameObject.SetActive(false);
                break;

            case "EscapePnl":
                MenuPnl.gameObject.SetActive(false);
                settingPnl.gameObject.SetActive(false);
                LoadingPnl.gameObject.SetActive(false);
                EscapePnl.gameObject.SetActive(true);
                LevelPnl.gameObject.SetActive(false);
                break;

            case "LevelPnl":
                MenuPnl.gameObject.SetActive(false);
                settingPnl.gameObject.SetActive(false);
                LoadingPnl.gameObject.SetActive(false);
                EscapePnl.gameObject.SetActive(false);
                LevelPnl.gameObject.SetActive(true);
                break;
        }


		
	}
	public void setting (){
		pnl = "settingPnl";
		SoundAudioSource.PlayOneShot (ButtonSound);
        AdsManager.Instance.ShowAdmobInterstitial();
    }
	public void play () {
		SoundAudioSource.PlayOneShot (ButtonSound);
		pnl = "LoadingPnl";
		pnl = "LevelPnl";
	}
	public void Exit (){
		SoundAudioSource.PlayOneShot (ButtonSound);
		AdsManager.Instance.ShowAdmobInterstitial();
		pnl = "EscapePnl";
	}



	public void rate () {
        
    }
	public void more () {
        
        
    }
	public void Privacy () {
        
    }
     public void Back()
     {
         SoundAudioSource.PlayOneShot(ButtonSound);
         pnl = "MenuPnl";
         AdsManager.Instance.ShowAdmobInterstitial();
     }
    /// <summary>
    /// Dismisses the exit panel: restores normal time scale, runs AdsManager's rotating level-end
    /// ad and returns to the main menu.
    /// </summary>
    public void No()
    {
        Time.timeScale = 1;
        AdsManager.Instance.LevelFailedAndClearAdsWithOutChartBoost();
        SoundAudioSource.PlayOneShot(ButtonSound);
        pnl = "MenuPnl";

    }
	public void yes (){
        Application.Quit();
    }
    public void playlevel(int levelNumber)
    {
        SoundAudioSource.PlayOneShot(ButtonSound);
        pnl = "LoadingPnl";
        AdsManager.Instance.ShowAdmobInterstitial();
        // Stored in PlayerPrefs and in the static LevelNo before scene build index 2 loads
        // synchronously.
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        LevelNo = levelNumber;
        Application.LoadLevel(2);
        
    }
	public void WatchVideo() {
		AdsManager.Instance.ShowRewardedVideoAdmob ();
		coinsBool = true;
	}
	public void BuyPlayer(){
		// Loads scene build index 3.
		Application.LoadLevel (3);
	}
    public void GokuAd()
    {

    }
    public void CarAD()
    {

    }
   
   public void ShareButtonSound(){
     SoundAudioSource.PlayOneShot (ButtonSound);
   }

}
