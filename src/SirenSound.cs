/*
 * While sound is on and FPSInputController.firstFire is set, schedules SirenStart each frame.
 * SirenStart enables the AudioSource and destroys this object after twice the siren's length.
 */
using UnityEngine;

public class SirenSound : MonoBehaviour {


	public AudioClip siren;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{

		if(PlayerPrefs.GetString("SoundOn")=="True" && FPSInputController.firstFire)
		{
			Invoke("SirenStart",1.0f);
		}
	}

	void SirenStart()
	{
		GetComponent<AudioSource>().enabled = true;
		Destroy(gameObject,siren.length*2.0f);
	}
}
