/*
 * After timerToLoad seconds (5 by default), starts an asynchronous load of "MainMenu 1",
 * activating FadeInGO one second before. It also enables soundGO when SoundOn is "True".
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {

	private AsyncOperation asyncvar;
	public GameObject FadeInGO;

	public GameObject soundGO;
	public float timerToLoad =5.0f;
	void Start () 
	{
		Invoke ("LoadMainMenu",timerToLoad);
		Invoke ("ActivateFadeIn",timerToLoad-1.0f);
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			soundGO.SetActive(true);
		}
	}
	
	void Update () 
	{
	
	}
	
	
	
	void LoadMainMenu()
	{
		// asyncvar stays set after the first call, so the load starts at most once.
		if(asyncvar == null)
		{
			LoadLevel("MainMenu 1");
		}
	}
	
	
	void ActivateFadeIn()
	{
		FadeInGO.SetActive(true);
	}


	public void LoadLevel (string name) {
		asyncvar = Application.LoadLevelAsync (name);
		Load ();
	}
	
	IEnumerator Load () {
		yield return asyncvar;		
	}
}
