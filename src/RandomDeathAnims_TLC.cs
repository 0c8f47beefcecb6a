/*
 * Plays a random legacy death clip unless isRagdoll is set, and enables the audio source when
 * SoundOn is stored as "True".
 */
using UnityEngine;

public class RandomDeathAnims_TLC : MonoBehaviour {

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
			// ClampForever holds the clip's last frame, so the body stays in its final pose.
			deathAnims[RandomStaticAnim].wrapMode = WrapMode.ClampForever;
			GetComponent<Animation>().Play(deathAnims[RandomStaticAnim].name, PlayMode.StopAll);
		}
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			GetComponent<AudioSource>().enabled=true;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{


	}

}
