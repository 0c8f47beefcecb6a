/*
 * Runs one soldier with a NavMeshAgent and the legacy Animation component. Before
 * FPSInputController.firstFire, a moving soldier patrols random or ordered points and plays a
 * random static clip at each one. After it, a static soldier fires in place. A moving soldier runs
 * to firePos and fires there; a sit-stand soldier instead follows a 6-second squat-then-fire
 * cycle. While "HitFromFront" is playing it blocks the other crossfades and the muzzle effect.
 * CallFireSound limits the fire sound to one play per clip length.
 */
using UnityEngine;

public class EnemypetrolAI : MonoBehaviour {

	public Transform[] AllDestinations;
	NavMeshAgent navAgent;
	Transform currentDest;
	bool getInDestSelection,getInDestSelectionSequential;
	public float patrolspeed=1.5f;
	public float patrolPointDist=3f;
	public float runningSpeed=4f;
	public AnimationClip [] StaticAnimations;
	public AnimationClip runAnim,walkAnim,fireAnim;
	public int patrolPointLeastDelay,patrolPointMostDelay;
	public bool playerDead;
	int myHealth;
	int index;
	GameObject target;
	bool doTurn ;
	public GameObject firePos;
	public bool isStaticEnemy;
	float myTimer;
	public bool isLinearPathPatrol;
	int nextPoint;

	public bool isSitStandEnemy;
	public AnimationClip mp40LookingAroundSquat;

	public GameObject healthDecreaserGO;

	public AudioClip fireSound;
	public GameObject myFireEffect;

	void Start () {
		playerDead = false;
		myHealth = 3;
		// Only a random patroller picks its first point here. OnEnable also queues this pick.
		if (!isStaticEnemy && !isLinearPathPatrol) {

			Invoke ("SelectFirstDest", 0);
		}
		navAgent = gameObject.GetComponent<NavMeshAgent> ();
		navAgent.speed = patrolspeed;
		index = 0;
		doTurn = false;
		myTimer = 0;

		if(isLinearPathPatrol){
			SequentialPatrol ();
		}
		// Walk speed is set to 0.9 or 1.1 at random, so that soldiers walk at slightly different
		// speeds.
		if(Random.Range(0,2)==0){
			GetComponent<Animation>()[walkAnim.name].speed = 0.9f;
		}
		else{
			GetComponent<Animation>()[walkAnim.name].speed = 1.1f;
		}
	}

	/// <summary>
	/// OnEnable runs before Start, so navAgent is first assigned here. Setting stoppingDistance to
	/// patrolPointDist makes the agent stop at the same radius the arrival check uses.
	/// </summary>
	void OnEnable(){
		if(!isLinearPathPatrol){

			Invoke ("SelectFirstDest", 0);
		}
		navAgent = gameObject.GetComponent<NavMeshAgent> ();
		navAgent.speed = patrolspeed;
		navAgent.stoppingDistance=patrolPointDist;
	}

	void Update () {
		if (!FPSInputController.firstFire) {
			myFireEffect.SetActive (false);
		}
		// The player is looked up by name every frame.
		target=GameObject.Find("Player");
		if (doTurn) {
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target.transform.position - transform.position), Time.deltaTime * 6);
			// Only the yaw is kept, so the soldier stays upright while turning.
			transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,0);
		} 

		if (!FPSInputController.firstFire && !isStaticEnemy) {
			if (!isLinearPathPatrol) {


				// Same latch pattern as the ordered branch: the delayed next pick is queued once,
				// then the soldier waits with a random static clip.
				if (Vector3.Distance (transform.position, currentDest.position) <= patrolPointDist && getInDestSelection) {
					Invoke ("SelectFirstDest", Random.Range (patrolPointLeastDelay, patrolPointMostDelay));
					getInDestSelection = false;
					// The integer Range excludes its maximum: with 3 clips the index is 0, 1 or 2.
					int myAnimIndex= Random.Range (0, StaticAnimations.Length);
					
					navAgent.Stop (true);
					GetComponent<Animation>().CrossFade (StaticAnimations[myAnimIndex].name,0.2f,PlayMode.StopAll);
					myFireEffect.SetActive (false);
				} else if (Vector3.Distance (transform.position, currentDest.position) > patrolPointDist) {

					navAgent.Resume ();
					navAgent.speed = patrolspeed;
					navAgent.destination = currentDest.position;
					if(!GetComponent<Animation>().IsPlaying("HitFromFront")) {
						GetComponent<Animation>().CrossFade (walkAnim.name,0.2f,PlayMode.StopAll);
					}
					doTurn = false;
					myFireEffect.SetActive (false);
				}

			} else {

				// SequentialPatrol does not wrap. After the last point the latch is never set
				// again, so the soldier stays there.
				if (Vector3.Distance (transform.position, currentDest.position) <= patrolPointDist && getInDestSelectionSequential) {
					Invoke ("SequentialPatrol", Random.Range (patrolPointLeastDelay, patrolPointMostDelay));
					getInDestSelectionSequential = false;
					navAgent.Stop (true);
					myFireEffect.SetActive (false);
				} else if (Vector3.Distance (transform.position, currentDest.position) > patrolPointDist) {
					navAgent.Resume ();
					navAgent.speed = patrolspeed;
					navAgent.destination = currentDest.position;
					if(!GetComponent<Animation>().IsPlaying("HitFromFront")) {
					GetComponent<Animation>().CrossFade (walkAnim.name,0.2f,PlayMode.StopAll);
					}
					doTurn = false;
					myFireEffect.SetActive (false);
				}
			}
		}

		else if (isStaticEnemy && FPSInputController.firstFire) {
			// This runs every frame. CallFireSound's latch limits the sound. The first queued
			// ActivateHealthDecreaser fires 5 seconds after shooting starts.
			doTurn = true;
			Invoke ("CallFireSound", 0.2f);
			if(!GetComponent<Animation>().IsPlaying("HitFromFront")) {
			GetComponent<Animation>().CrossFade (fireAnim.name,0.2f,PlayMode.StopAll);
			
				myFireEffect.SetActive (true);
			}
			
			else{
				myFireEffect.SetActive (false);
			}
			if (healthDecreaserGO) {
				Invoke ("ActivateHealthDecreaser", 5);
			}
		
		}

		else if(!isStaticEnemy){
			// After the first shot, a moving soldier runs to firePos at runningSpeed, with its run
			// clip slowed to 0.85.
			navAgent.Resume ();
			navAgent.speed = runningSpeed; 
			GetComponent<Animation> ()[runAnim.name].speed = 0.85f;
			if(!GetComponent<Animation>().IsPlaying("HitFromFront")) {
			GetComponent<Animation>().CrossFade (runAnim.name,0.2f,PlayMode.StopAll);
			}
			navAgent.destination = firePos.transform.position;

			// At firePos the soldier stops, faces the player and advances the sit-stand timer.
			if (Vector3.Distance (transform.position, firePos.transform.position) <= patrolPointDist) {
				navAgent.Stop (true);
				doTurn = true;

				myTimer += Time.deltaTime;

			if(gameObject.name=="SitStandEnemy" || isSitStandEnemy){

				// The cycle runs from 0 to 4.4 seconds squat, 4.4 to 6 seconds fire, then resets.
				// A timer of 5.0 fires, and 6.02 goes back to 0. A value of exactly 4.4 also
				// resets.
				if(myTimer>0 && myTimer<4.4f){
					if (mp40LookingAroundSquat) {
						GetComponent<Animation>()[mp40LookingAroundSquat.name].speed= 0.75f;
						GetComponent<Animation>().CrossFade (mp40LookingAroundSquat.name,0.2f,PlayMode.StopAll);
						
						// A squat clip assigned under any other name also fires during the squat
						// phase.
						if (mp40LookingAroundSquat.name!="mp40LookingAroundSquat") {
							
							Invoke ("CallFireSound", 0.2f);
							if(!GetComponent<Animation>().IsPlaying("HitFromFront")) {
								myFireEffect.SetActive (true);
							}
							
							else{
								myFireEffect.SetActive (false);
							}
						}
						else{
							myFireEffect.SetActive(false);
						}
						
					}
					
				}
				else if(myTimer>4.4f && myTimer<6){

					if(!GetComponent<Animation>().IsPlaying("HitFromFront")) {
						GetComponent<Animation>().CrossFade (fireAnim.name,0.2f,PlayMode.StopAll);
						myFireEffect.SetActive (true);
					}
					
					else{
						myFireEffect.SetActive (false);
					}
					if (healthDecreaserGO) {
						Invoke ("ActivateHealthDecreaser", 0);
						
					}
					Invoke ("CallFireSound", 0.2f);
					
				}
				
				else {
					myTimer=0;
				}
				
				

			}
			else{
				if(!GetComponent<Animation>().IsPlaying("HitFromFront")) {
					// The plain fire branch uses a shorter 0.02-second crossfade than the other
					// branches.
					GetComponent<Animation>().CrossFade (fireAnim.name,0.02f,PlayMode.StopAll);
					myFireEffect.SetActive (true);
				}
				
				else{
					myFireEffect.SetActive (false);
				}

				Invoke ("CallFireSound", 0.2f);


			}

			}else{
				// Not at firePos yet: no turning and no muzzle effect.
				doTurn = false;
				myFireEffect.SetActive (false);
			}

		}

	}




	void SelectFirstDest(){
	
		if (AllDestinations.Length > 0) {
			currentDest = AllDestinations [Random.Range (0, AllDestinations.Length)];
			getInDestSelection = true;
		}
	}



	void SequentialPatrol(){
		if (nextPoint < AllDestinations.Length) {
			currentDest = AllDestinations [nextPoint];
			nextPoint++;
			getInDestSelectionSequential = true;
		}
		
	}


	void ActivateHealthDecreaser(){
		if(healthDecreaserGO){
			healthDecreaserGO.SetActive(true);
			
		}
	}


	/// <summary>
	/// Latch that keeps fire sounds from overlapping.
	/// </summary>
	bool startFireAudioLoop=true;

	void CallFireSound()
	{
		if (startFireAudioLoop) {
			print ("playing audio");
			if (PlayerPrefs.GetString ("SoundOn") == "True") {
				GetComponent<AudioSource>().PlayOneShot(fireSound,2);
			}
			startFireAudioLoop = false;

			// The latch is re-armed after the clip length plus 0.8 seconds; a 1.2-second clip
			// waits 2.0 seconds. Sound is played at volume scale 2.
			Invoke ("startFireAudioLoopTrue", fireSound.length+0.8f);
		}
	}

	void startFireAudioLoopTrue(){
		startFireAudioLoop = true;
	}
}
