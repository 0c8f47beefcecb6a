/*
 * Rotates topFan about Y and backFan about X by fixed degrees each frame, so the spin rate follows
 * the frame rate. Start enables the root AudioSource when sound is on and activeMyRootSound is
 * true.
 */
using UnityEngine;

public class StartHeli : MonoBehaviour {

	public GameObject topFan;
	public GameObject backFan;

	public float speedTopFan;
	public float speedBackFan;

	public bool activeMyRootSound = true;
	void Start () 
	{
		if(PlayerPrefs.GetString("SoundOn")=="True" && activeMyRootSound)
		{
			transform.root.gameObject.GetComponent<AudioSource>().enabled =true;
		}

	}
	void Update () 
	{
		topFan.transform.Rotate(0,speedTopFan,0);
		backFan.transform.Rotate(speedBackFan,0,0);
		
	}
}
