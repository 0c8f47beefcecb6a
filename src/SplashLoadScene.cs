/*
 * Loads SceneName after loadTimer seconds and activates faderBlackGO one second earlier. With a
 * loadTimer of 4, the fade starts at 3 seconds.
 */
using UnityEngine;

public class SplashLoadScene : MonoBehaviour {

	public float loadTimer;
	public string SceneName;
	public GameObject faderBlackGO;

	void Start () 
	{
		Invoke("LoadSceneAfter",loadTimer);
		Invoke("StartFadeIn",loadTimer-1);
	}
	
	void Update () 
	{
	
	}
	void StartFadeIn()
	{
		faderBlackGO.SetActive(true);
	}
	void LoadSceneAfter()
	{
		Application.LoadLevel(SceneName);
	}
}
