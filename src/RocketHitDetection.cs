/*
 * The rocket destroys itself after five seconds. On any collision it spawns an explosion at the
 * first contact point. If it hits a Player-tagged object, it enables and triggers the tank's
 * on-screen blood effect and is destroyed 0.3 seconds later.
 */
using UnityEngine;

public class RocketHitDetection : MonoBehaviour {

	GameObject target;
	GameObject OnScreenBloodEffectTankGO;
	public GameObject explosionPrefab;
	public AudioClip explosionSound;				// Explosion sound effect

	void Awake(){
		target=GameObject.Find("Player");
		OnScreenBloodEffectTankGO=GameObject.Find("OnScreenBloodEffectTank");
	}
	// Use this for initialization
	void Start () 
	{
		Destroy(gameObject,5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Vector3.Distance(gameObject.transform.position,target.transform.position)<1f)
		{
			print("i have hit player");
		}
	}

	void OnCollisionEnter(Collision other)
	{
		print(other.gameObject.name);
		Instantiate(explosionPrefab,other.contacts[0].point,Quaternion.identity);
		if(other.gameObject.tag=="Player")
		{
			print("i have hit player");

			OnScreenBloodEffectTankGO.GetComponent<OnscreenBlood>().enabled = true;
			OnScreenBloodEffectTankGO.GetComponent<OnscreenBlood>().tankHit();
			Destroy(gameObject,0.3f);
		}
	}
}
