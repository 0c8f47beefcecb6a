/*
 * Runs the level-select screen. On first run, Start seeds five levelNClear flags with "false". It
 * then shows the button of the first uncleared level and plays unlock animators for the levels
 * cleared so far. Each LevelNLoad plays a click, shows the loading text, hides the back button and
 * starts an async scene load. The stored AsyncOperation then blocks further loads and the Escape
 * shortcut.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionController_TLC1 : MonoBehaviour {

	public GameObject[] LevelGlowers;

	public Animator[] levelUnlockerAnimators;

	public GameObject[] levelButtons;

	public GameObject postCleared;

	public AudioClip btnClickSound;

	public GameObject loadingText;
	public GameObject backBtn;

	public GameObject BGMusicGO;

	void Awake()
	{
		// Puts time back to normal speed so this menu runs even if the previous scene changed
		// Time.timeScale.
		Time.timeScale = 1.0f;

		if (PlayerPrefs.GetString ("MusicOn") == "True") 
		{
			BGMusicGO.SetActive (true);
		}

	}


	void Start () 
	{

		// Seeds the flags only when level1Clear is missing. All checks compare the exact strings
		// "true" and "false".
		if (!(PlayerPrefs.HasKey ("level1Clear"))) 
		{
			PlayerPrefs.SetString ("level1Clear", "false");
			PlayerPrefs.SetString ("level2Clear", "false");
			PlayerPrefs.SetString ("level3Clear", "false");
			PlayerPrefs.SetString ("level4Clear", "false");
			PlayerPrefs.SetString ("level5Clear", "false");
		}

		// Only the first level flagged "false" gets its glow and button. LevelGlowers and
		// levelButtons must line up by index. When all five are cleared, no branch runs.
		if (PlayerPrefs.GetString ("level1Clear") == "false") {
			for (int i = 0; i < LevelGlowers.Length; i++) {
				LevelGlowers [i].SetActive (false);
				levelButtons [i].SetActive (false);
			}
			LevelGlowers [0].SetActive (true);
			levelButtons [0].SetActive (true);

		} else if (PlayerPrefs.GetString ("level2Clear") == "false") {
			for (int i = 0; i < LevelGlowers.Length; i++) {
				LevelGlowers [i].SetActive (false);
				levelButtons [i].SetActive (false);
			}
			LevelGlowers [1].SetActive (true);
			levelButtons [1].SetActive (true);
		} else if (PlayerPrefs.GetString ("level3Clear") == "false") {
			for (int i = 0; i < LevelGlowers.Length; i++) {
				LevelGlowers [i].SetActive (false);
				levelButtons [i].SetActive (false);
			}
			LevelGlowers [2].SetActive (true);
			levelButtons [2].SetActive (true);
		} else if (PlayerPrefs.GetString ("level4Clear") == "false") {
			for (int i = 0; i < LevelGlowers.Length; i++) {
				LevelGlowers [i].SetActive (false);
				levelButtons [i].SetActive (false);
			}
			LevelGlowers [3].SetActive (true);
			levelButtons [3].SetActive (true);
		} else if (PlayerPrefs.GetString ("level5Clear") == "false") {
			for (int i = 0; i < LevelGlowers.Length; i++) {
				LevelGlowers [i].SetActive (false);
				levelButtons [i].SetActive (false);
			}
			LevelGlowers [4].SetActive (true);
			levelButtons [4].SetActive (true);
		}

		// Counts back from the array's end, e.g. with 5 animators and level 3 cleared, Length-2 =
		// 3, so animators 0–2 play. Only the all-clear case also reactivates every button.
		if(PlayerPrefs.GetString("level5Clear") == "true")
		{
			for(int i = 0; i < levelUnlockerAnimators.Length; i++)
			{
				levelUnlockerAnimators [i].enabled = true;
				levelButtons [i].SetActive (true);
			}
			postCleared.SetActive (true);

		} 

		else if(PlayerPrefs.GetString("level4Clear") == "true")
		{
			for(int i = 0; i < levelUnlockerAnimators.Length-1; i++)
			{
				levelUnlockerAnimators [i].enabled = true;
			
			}

		}

		else if(PlayerPrefs.GetString("level3Clear") == "true")
		{
			for(int i = 0; i < levelUnlockerAnimators.Length-2; i++)
			{
				levelUnlockerAnimators [i].enabled = true;

			}

		}

		else if(PlayerPrefs.GetString("level2Clear") == "true")
		{
			for(int i = 0; i < levelUnlockerAnimators.Length-3; i++)
			{
				levelUnlockerAnimators [i].enabled = true;

			}

		}

		else if(PlayerPrefs.GetString("level1Clear") == "true")
		{
			for(int i = 0; i < levelUnlockerAnimators.Length-4; i++)
			{
				levelUnlockerAnimators [i].enabled = true;

			}

		}
	}

	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			// Once any level has started loading, asyncvar is set and Escape is ignored.
			if (asyncvar == null) 
			{
				BackToMain ();
			}
		}
	}

	public void Level1Load()
	{
		if (asyncvar == null) 
		{
			clickSound ();

			loadingText.SetActive (true);
			backBtn.SetActive (false);
			LoadLevel ("Level_TLC_1");
		}
	}



	public void Level2Load()
	{
		if (asyncvar == null) 
		{
			clickSound ();
			loadingText.SetActive (true);
			backBtn.SetActive (false);
			LoadLevel ("Level_TLC_2");
		}
	}


	public void Level3Load()
	{
		if (asyncvar == null) 
		{
			clickSound ();
			loadingText.SetActive (true);
			backBtn.SetActive (false);
			LoadLevel ("Level_TLC_3");
		}
	}

	public void Level4Load()
	{	
		if (asyncvar == null) 
		{
			clickSound ();
			loadingText.SetActive (true);
			backBtn.SetActive (false);
			LoadLevel ("Level_TLC_4");
		}
	}

	public void Level5Load()
	{
		if (asyncvar == null) 
		{
			clickSound ();
			loadingText.SetActive (true);
			backBtn.SetActive (false);
			LoadLevel ("Level_TLC_5");
		}
	}

	public void clickSound()
	{

		// Plays only when SoundOn is exactly "True", at volume scale 2.
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			GetComponent<AudioSource> ().PlayOneShot (btnClickSound, 2.0f);
		}
	}

	public void BackToMain()
	{
		clickSound ();

		Application.LoadLevel ("MainMenu 1");
	}

	AsyncOperation asyncvar;
	/// <summary>
	/// Keeps the operation so the load guards can tell a load is already under way.
	/// </summary>
	public void LoadLevel(string name)
	{
		asyncvar = Application.LoadLevelAsync (name);
		Load ();
	}

	IEnumerator Load()
	{
		yield return asyncvar;
	}
}
