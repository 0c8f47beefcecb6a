using UnityEngine;

public class DogFollowAI : MonoBehaviour {

	public GameObject target;
	NavMeshAgent myNavmesh;
	float stopHereDist;

	public AnimationClip walkAnim,idleAnim,attakAnim,runAnim,barkAnim;

	public GameObject playerSniper;
	public GameObject attackPathStart;

	public AudioClip dogBark,dogAttackSound;

	public bool goAfterPlayer = true;
	public bool isPlaybarkSound = true;
	// Use this for initialization
	void Start () {
	
		myNavmesh = gameObject.GetComponent<NavMeshAgent> ();
		stopHereDist = myNavmesh.stoppingDistance;
		myNavmesh.SetDestination (target.transform.position);

		GetComponent<Animation> () [barkAnim.name].speed = 0.6f;

		if (Random.Range (0, 2) == 1) {
			
			GetComponent<Animation> () [attakAnim.name].speed = 0.75f;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (goAfterPlayer) {
		
		if (!FPSInputController.firstFire && target) {

			myNavmesh.SetDestination (target.transform.position);

			if (Vector3.Distance (gameObject.transform.position, target.transform.position) <= stopHereDist) {

				GetComponent<Animation> ().Play (idleAnim.name, PlayMode.StopAll);

			} else {

				GetComponent<Animation> ().Play (walkAnim.name, PlayMode.StopAll);
			}
		
		} else {

				GetComponent<Animation> ().Play (runAnim.name, PlayMode.StopAll);
				myNavmesh.SetDestination (attackPathStart.transform.position);
				myNavmesh.speed = 7;

				if (PlayerPrefs.GetString("SoundOn") == "True" && isPlaybarkSound) {

					GetComponent<AudioSource>().PlayOneShot(dogBark,0.5f);
					isPlaybarkSound = false;
					Invoke ("isPlaybarkSoundTrue", dogBark.length);
				}
		}


			if (Vector3.Distance(gameObject.transform.position, attackPathStart.transform.position) <= 0.3f) {

			gameObject.GetComponent<hoMove> ().enabled = true;

				if (PlayerPrefs.GetString("SoundOn") == "True") {

					GetComponent<AudioSource> ().enabled = true;
				}

				Destroy (this, 1);
			}
		}

		else if (FPSInputController.firstFire) {
		
				GetComponent<Animation> ().CrossFade (barkAnim.name, 0.3f, PlayMode.StopAll);

				if (PlayerPrefs.GetString("SoundOn") == "True" && isPlaybarkSound) {

					GetComponent<AudioSource>().PlayOneShot(dogBark,0.5f);
					isPlaybarkSound = false;
					Invoke ("isPlaybarkSoundTrue", dogBark.length);
				}
			

		}
	
	}


	void isPlaybarkSoundTrue () {
	
		isPlaybarkSound = true;
	}
}
