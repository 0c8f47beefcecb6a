/*
 * Runs the main menu screen: it sets up stored sound, music and ad preferences, shows the menu
 * once loading is done, and answers button presses and the Escape key. Sound and music are kept as
 * "True"/"False" strings in PlayerPrefs and mirrored in private flags and paired on/off icons,
 * while click and title sounds read the stored string directly. Panels are swapped by enabling and
 * disabling GameObjects, and isQuit, isInfo and settingAreOn record which one is open so Escape
 * and the store button know what to close.
 */
using UnityEngine;

public class menu : MonoBehaviour
{
	public GameObject NormalCanvas;
	public GameObject loadingTex;	
	public GameObject exitDialogueCanvas;
	public GameObject informationCanvas;

	private bool isQuit = false;
	private bool SoundOn;
	private bool MusicOn;
	public GameObject SoundOnGO;
	public GameObject SoundOffGO;
	public GameObject MusicOnGO;
	public GameObject MusicOffGO;
	public GameObject BGMusicGO;
	
	private bool isInfo = false;
	
	public AudioClip buttonClick;
	/// <summary>
	/// Static, so it keeps its value when the menu scene is loaded again within the same run.
	/// </summary>
	public static bool firstTimeGameStart = true;
	private bool EscPressAllowed = false;
	private bool settingAreOn = false;
	public GameObject swipeGO;
	public Animator fader;
	public GameObject moreAppsGO,shareGO,InfoGO,adsGO;
	public GameObject titleName;

	private void Awake()
	{
		AdsManager.Instance.ShowBannerAtTop();

		AudioListener.pause = false;

		if (!PlayerPrefs.HasKey ("AdsFree"))
		{
			PlayerPrefs.SetString("AdsFree","False");
		}

		if (!PlayerPrefs.HasKey ("TotalCash"))
		{
			PlayerPrefs.SetInt("TotalCash", 0);
		}		
		
	}
	
	void Start()
	{
		Time.timeScale = 1;

		// When no value has been stored yet, both settings start on and are written back before
		// being read below.
		if(PlayerPrefs.GetString("SoundOn") == string.Empty)
		{
			PlayerPrefs.SetString("SoundOn","True");
			SoundOn = true;
		}

		if(PlayerPrefs.GetString("MusicOn") == string.Empty)
		{
			PlayerPrefs.SetString("MusicOn","True");
			MusicOn = true;
		}

		if(PlayerPrefs.GetString("SoundOn") == "True")
			SoundOn = true;

		if(PlayerPrefs.GetString("SoundOn") == "False")
			SoundOn = false;
		
		if(PlayerPrefs.GetString("MusicOn") == "True")
			MusicOn = true;

		if(PlayerPrefs.GetString("MusicOn") == "False")
			MusicOn = false;

		PlayerPrefs.Save ();

		BGMusicGO.SetActive(MusicOn);

		if (!PlayerPrefs.HasKey ("AdsFree"))
		{
			PlayerPrefs.SetString("AdsFree","False");
		}
		
		
		// On the first visit loadingDone is deferred through Invoke instead of called at once.
		// Both paths end in loadingDone, which is what enables Escape handling.
		if (firstTimeGameStart)
		{		
			firstTimeGameStart=false;
			Invoke("loadingDone",0f);
		}
		
		else
		{			
			loadingDone();
		}

		Invoke("ShowTitle",2f);
		Invoke("TogglePlayTitleSound",0.49f);
	}

	void ShowTitle()
	{
		titleName.SetActive(true);
	}

	public GameObject titleSoundGO;
	/// <summary>
	/// Flips the title sound object's active state, so successive calls alternate it on and off.
	/// Nothing happens while sound is off.
	/// </summary>
	void TogglePlayTitleSound()
	{
		if(PlayerPrefs.GetString("SoundOn") == "True")
			titleSoundGO.SetActive (!titleSoundGO.activeInHierarchy);
	}
	
	void loadingDone()
	{
		loadingTex.SetActive(false);
		NormalCanvas.SetActive(true);
		EscPressAllowed = true;
	}
	
	void Update()
	{
		// Escape is ignored until loadingDone has run. While the information panel is open, Escape
		// closes that panel instead of toggling the exit dialogue.
		if(Input.GetKeyUp(KeyCode.Escape) && !isInfo && EscPressAllowed)
		{
			// The first press opens the exit dialogue and requests an ad. The next press closes it
			// and brings the menu back.
			isQuit = !isQuit;
			if (isQuit)
			{
				NormalCanvas.SetActive(false);
				exitDialogueCanvas.SetActive(true);

				AdsManager.Instance.ShowUnityAddAndHeyzapp ();

				Invoke("TogglePlayTitleSound",0.49f);
			}
			else
			{
				exitDialogueCanvas.SetActive(false);
				NormalCanvas.SetActive(true);
				Invoke("TogglePlayTitleSound",0.49f);
				Invoke("MainCameraShake",2.5f);
			}
		}

		else if(Input.GetKeyUp(KeyCode.Escape) && isInfo && EscPressAllowed)
		{
			InfoBackPressed();
			Invoke("TogglePlayTitleSound",0.49f);
			Invoke("MainCameraShake",2.5f);
		}
	}
	
	void OnGUI(){
		
	}
	
	public void PlayClicked()
	{
		clickSound();
		
		// A static value is set before the scene change so the loaded level can read it.
		SelectionLevel.imageCount = 1;
		
		Application.LoadLevel("Level_TLC_1");
	}

	public void MainCameraShake(){
		// Needs a shakerJS component on this same object; a shake value of 1 starts the shake.
		gameObject.GetComponent<shakerJS>().shake = 1;
	}
	
	public void ToggleMusic()
	{
		clickSound();
		print("ToggleMusic");
		// The flag, the stored string, both icons and the background music object are updated
		// together so they stay in step. The value is saved immediately so it survives a quit.
		MusicOn = !MusicOn;
		MusicOffGO.SetActive(!MusicOn);
		MusicOnGO.SetActive(MusicOn);
		BGMusicGO.SetActive(MusicOn);
		
		if(!MusicOn)
		{
			PlayerPrefs.SetString("MusicOn","False");
		}
		else if(MusicOn)
		{
			PlayerPrefs.SetString("MusicOn","True");
		}

		PlayerPrefs.Save ();
		
	}
	
	public void ToggleSound()
	{
		clickSound();
		print("ToggleSound");
		SoundOn = !SoundOn;
		SoundOnGO.SetActive(SoundOn);
		SoundOffGO.SetActive(!SoundOn) ;
		
		if(!SoundOn)
		{
			PlayerPrefs.SetString("SoundOn","False");
		}
		else if(SoundOn)
		{
			PlayerPrefs.SetString("SoundOn","True");
		}

		PlayerPrefs.Save ();
	}
	
	public void ShareClicked()
	{
		clickSound();
		SocialNetworks.ShareURL("The Last Commando 3D","https://play.google.com/store/apps/details?id=com.quatanor.the.last.commando.free");
	}

	public void MoreAppsClicked()
	{
		clickSound();

		Application.OpenURL("https://play.google.com/store/apps/developer?id=QUATANOR+APPS+PTY+LTD");
	}	

	public void InfoClicked()
	{
		clickSound();
		isInfo = true;
		NormalCanvas.SetActive(false);
		informationCanvas.SetActive(true);
	}
	
	public void InfoBackPressed()
	{
		clickSound();
		isInfo = false;
		informationCanvas.SetActive(false);
		NormalCanvas.SetActive(true);
	}
	
	/// <summary>
	/// While the settings panel is open, the first press only closes it. Otherwise the fade object
	/// is enabled and the scene change waits 1 second so the fade can play.
	/// </summary>
	public void StoreBtnClicked()
	{
		clickSound();
		
		if(!settingAreOn)
		{
			FadeInGO.SetActive(true);
			Invoke("LoadNextLevel",1f);
		}
		else
			SettingOff();
	}


	public static bool AdIntOnce = false;
	public GameObject FadeInGO;
	
	void LoadNextLevel()
	{
		if(!AdIntOnce)
		{
			AdIntOnce = true;
		}
		
		Application.LoadLevel("LevelSelectionStarter");
	}

	public void RemoveAdClicked()
	{
		clickSound();
	}

	public void YesQuit()
	{
		clickSound();
		Application.Quit();
	}

	public void NoQuit()
	{
		clickSound();
		Invoke("MainCameraShake",2.5f);
		isQuit = false;
		exitDialogueCanvas.SetActive(false);
		NormalCanvas.SetActive(true);
	}

	public GameObject settingsSound;
	/// <summary>
	/// Needs an AudioSource on this object; the click plays at volume scale 2.
	/// </summary>
	public void clickSound()
	{
		if(PlayerPrefs.GetString("SoundOn") == "True")
			GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
	}

	/// <summary>
	/// On opening, each icon pair shows only the one matching the current flag. Closing hands
	/// everything to SettingOff.
	/// </summary>
	public void settingsClicked()
	{
		settingAreOn = !settingAreOn;
		
		if(settingAreOn)
		{
			swipeGO.SetActive(true);
			
			SoundOnGO.SetActive(SoundOn);
			SoundOffGO.SetActive(!SoundOn);
			MusicOffGO.SetActive(!MusicOn);
			MusicOnGO.SetActive(MusicOn);
			
			moreAppsGO.SetActive(true);
			shareGO.SetActive(true);
			InfoGO.SetActive(true);
			adsGO.SetActive(true);
		}
		else
		{
			SettingOff();
		}

		// The settings sound object is only updated while sound is on.
		if(PlayerPrefs.GetString("SoundOn") == "True")
			settingsSound.SetActive(settingAreOn);

		clickSound();
	}
	
	/// <summary>
	/// Hides every object the settings panel shows, including both icons of each pair, and clears
	/// the flag. StoreBtnClicked uses it too.
	/// </summary>
	public void SettingOff()
	{
		settingAreOn = false;
		moreAppsGO.SetActive(false);
		shareGO.SetActive(false);
		InfoGO.SetActive(false);
		adsGO.SetActive(false);
		SoundOnGO.SetActive(false);
		SoundOffGO.SetActive(false);
		MusicOffGO.SetActive(false);
		MusicOnGO.SetActive(false);
		swipeGO.SetActive(false);
	}
}
