/*
 * Controls an enemy helicopter. At random it gives its hoMove one of two path containers. Once the
 * player has fired for the first time, it enables hoMove and, if sound is on, its AudioSource. It
 * fires, with three effects, a damage object and a looping sound, only while it is within 1 unit
 * of target1 or target2. Game over shuts off the fire sound.
 */
using UnityEngine;

public class EnemyHeliAI : MonoBehaviour {
	public GameObject[] HeliMovePoints;
	public int currentPoint;
	public float heliMovmentSpeed;
	bool moveTrue=false;
	public GameObject player,fireEffect1,fireEffect3,fireEffect2;
	public GameObject target1,target2;
	public PathManager pathcon1,pathcon2;
	public GameObject healthDecreaser,fireSound;


	void Awake(){
		// Chosen in Awake, so the path is set before any Start runs. The chance for each path is
		// 50/50.
		if (Random.Range (0, 2) == 1) {
			gameObject.GetComponent<hoMove> ().pathContainer = pathcon1;
		} else {
			gameObject.GetComponent<hoMove> ().pathContainer = pathcon2;
		}
	}

	void Start () {
	
	}

	void Update () {
		if (FPSInputController.firstFire) {
			gameObject.GetComponent<hoMove> ().enabled = true;
			// The sound preference is stored as the string "True".
			if (PlayerPrefs.GetString ("SoundOn") == "True") {
				gameObject.GetComponent<AudioSource>().enabled =true;
			}
		}

		// Fires only while within 1 unit of either target point: the fire effects, their sound and
		// the damage object are on only then.
		if((Vector3.Distance(transform.position,target1.transform.position)<1f || Vector3.Distance(transform.position,target2.transform.position)<1f) && !GameController.isGameOver) {
					fireEffect1.SetActive (true);
					fireEffect2.SetActive (true);
					fireEffect3.SetActive (true);
				healthDecreaser.SetActive(true);
				
					if (PlayerPrefs.GetString ("SoundOn") == "True" && !GameController.isGameOver) {
					fireSound.GetComponent<AudioSource>().enabled=true;
					} else {
						fireSound.GetComponent<AudioSource>().enabled=false;
					}
		}
		else{
				fireEffect1.SetActive (false);
				fireEffect2.SetActive (false);
				fireEffect3.SetActive (false);
				fireSound.GetComponent<AudioSource>().enabled=false;
				healthDecreaser.SetActive(false);
		}
		// Makes sure the fire sound is disabled in every frame after game over.
		if (GameController.isGameOver) {
			fireSound.GetComponent<AudioSource> ().enabled = false;
		}
	}
}
