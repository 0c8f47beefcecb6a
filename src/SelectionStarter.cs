/*
 * Resets the time scale in Awake and enables soundGO when SoundOn is "True". After two seconds it
 * loads LevelSelection_TLC.
 */
using UnityEngine;

public class SelectionStarter : MonoBehaviour {

	public GameObject soundGO;

	void Awake()
	{
		Time.timeScale =1;
	}

	void Start () 
	{
		Invoke("LoadNextLevel",2);

		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			soundGO.SetActive(true);
		}
	}
	

	void Update () 
	{
	
	}

	void LoadNextLevel()
	{
		Application.LoadLevel("LevelSelection_TLC");
	}
}
