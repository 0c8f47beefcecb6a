/*
 * Plays a random legacy death clip unless isRagdoll is set, and enables audio when the SoundOn
 * preference is "True". It also adds a kill to GameController and, for about a second, renames any
 * object named WhiteBlood 1(Clone).
 */
using UnityEngine;

public class RandomDeathAnims : MonoBehaviour {

	public AnimationClip[] deathAnims;
	
	int RandomStaticAnim;

	bool timerOver;

	float tSecBloodChange=1f;

	public bool isRagdoll;

	public bool AddScore=true;
	// Use this for initialization
	void Start () 
	{
		if(!isRagdoll)
		{
			RandomStaticAnim=Random.Range(0,deathAnims.Length);
			deathAnims[RandomStaticAnim].wrapMode = WrapMode.ClampForever;
			GetComponent<Animation>().Play(deathAnims[RandomStaticAnim].name, PlayMode.StopAll);
		}
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			GetComponent<AudioSource>().enabled=true;
		}
		if(AddScore)
		GameObject.Find("GameController").GetComponent<GameController>().enemyKilled++;
		timerOver=false;

		RenameWhiteBlood();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(timerOver==false)
		{
			RenameWhiteBlood();
			// A new Invoke is queued every frame until the first TimerEnd fires one second later
			// and stops the renaming.
			Invoke ("TimerEnd",tSecBloodChange);
		}

	}

	void RenameWhiteBlood()
	{
		GameObject whiteBlood=GameObject.Find("WhiteBlood 1(Clone)");
		if(whiteBlood)
		{
			whiteBlood.name="WhiteBlood(Clone)";
		}
	}

	void TimerEnd()
	{
		timerOver=true;
	}
}
