using UnityEngine;

public class DestroyMe : MonoBehaviour {

	public float destroyTimer = 0.7f;

	void Awake()
	{

		if (GetComponent<AudioSource>()  && PlayerPrefs.GetString("SoundOn") =="True") 
		{

			GetComponent<AudioSource>().enabled = true;
		}


	}
	// Use this for initialization
	void Start () {

		Destroy (gameObject, destroyTimer);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
