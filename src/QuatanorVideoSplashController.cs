/*
 * Waits timerToLoadNextLevel seconds and then loads NextLevelName. One second before that, it
 * activates turnFadeInOn so a fade can play before the switch.
 */
using UnityEngine;

public class QuatanorVideoSplashController : MonoBehaviour {

	public string NextLevelName;
	public float timerToLoadNextLevel;

	public GameObject turnFadeInOn;	
	void Start () 
	{
		Invoke("LoadNextLevel",timerToLoadNextLevel);
		Invoke("FadeOn",timerToLoadNextLevel-1.0f);
	}
	
	void Update () 
	{
	
	}

	void LoadNextLevel()
	{
		Application.LoadLevel(NextLevelName);
	}

	void FadeOn()
	{
		turnFadeInOn.SetActive(true);
	}
}
