/*
 * Enables the AudioSource while an object named "!!!FPS Player" touches this collider and sound is
 * on. Leaving the contact disables it whatever the sound setting.
 */
using UnityEngine;

public class SoundTrigger : MonoBehaviour {

	public AudioClip[] triggerThisSound;

	void Start () 
	{
	}

	void Update () 
	{
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.name=="!!!FPS Player" && PlayerPrefs.GetString("SoundOn")=="True")
		{
			GetComponent<AudioSource>().enabled =true;			
		}
	}

	void OnCollisionExit(Collision collisionInfo) 
	{
		if(collisionInfo.gameObject.name=="!!!FPS Player")
		{
			GetComponent<AudioSource>().enabled =false;			
		}
	}
}
