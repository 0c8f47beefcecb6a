/*
 * Shoots at the player on a timer. Each time Time.time passes nextFire, it spawns a muzzle effect
 * and a bullet at bulletFiredPos, plays the sound if enabled, and pushes the bullet along that
 * point's forward direction. LateUpdate aims bulletFiredPos 0.5 units above the player, so each
 * shot uses the previous frame's aim.
 */
using UnityEngine;

public class FiringScript : MonoBehaviour {


	public Transform bulletFiredPos;
	public GameObject BulletPrefab;
	GameObject bulletCloneMade;
	GameObject PlayerPos;
	Transform fireDirection;
	public GameObject FireEffectPrefab;
	GameObject fireEffectClone;

	public float fireRate=2;
	public AudioClip fireSound;
	/// <summary>
	/// No shot happens before 2 seconds of game time.
	/// </summary>
	float nextFire=2;


	void Start () {
		PlayerPos = GameObject.FindGameObjectWithTag ("Player");
		// The integer overload gives a delay of 2, 3 or 4 seconds between shots.
		fireRate = Random.Range(2,5);
	}

	void OnEnable(){
	}

	void Update () {

		if (Time.time > nextFire) {
			nextFire = Time.time + fireRate;
			fireEffectClone = (GameObject)Instantiate (FireEffectPrefab, bulletFiredPos.transform.position, FireEffectPrefab.transform.rotation);
			bulletCloneMade=(GameObject)Instantiate(BulletPrefab,bulletFiredPos.transform.position,Quaternion.identity);
			if (PlayerPrefs.GetString ("SoundOn") == "True") {
				gameObject.GetComponent<AudioSource>().PlayOneShot(fireSound,2);
			}
			bulletCloneMade.GetComponent<Rigidbody>().AddForce(bulletFiredPos.transform.forward*5000);
		}

		
	}

	void LateUpdate () {
		bulletFiredPos.LookAt(PlayerPos.transform.position+new Vector3(0,0.5f,0));

	}
}
