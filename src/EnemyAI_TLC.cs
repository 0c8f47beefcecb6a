/*
 * Drives one enemy that patrols and then attacks, using a NavMeshAgent for movement and an
 * Animator integer "AnimState" to pick its animation. A moving enemy walks between patrol points,
 * in order with wrap-around or at random, and waits at each one. A static enemy idles in place.
 * When the tagged Player comes within myActivationDist, the enemy casts a ray from myFireEffect
 * toward the player. It runs to the player until the ray hits the player, then stops, turns and
 * attacks, with FiringScript switched on. The static GameController_TLC.isPlayerHealthEnded flag,
 * which every instance shares, stops all of this.
 */
using UnityEngine;

public class EnemyAI_TLC : MonoBehaviour {

	Animator myAnimator;
	NavMeshAgent myNavAgent;
	public Transform[] patrolPoints;
	public bool isStatic,isLinearPathPatrol;
	public float patrolSpeed,runSpeed;
	/// <summary>
	/// While true, the end of Update turns the enemy toward the player every frame.
	/// </summary>
	bool doTurn ;
	public GameObject FPSplayerGO;
	/// <summary>
	/// One-shot latches. Choosing a destination sets them and arriving clears them, so the delayed
	/// next-destination Invoke is queued once per arrival and not once per frame.
	/// </summary>
	bool getInDestSelection,getInDestSelectionSequential;
	public GameObject myFireEffect;
	Transform currentDest;
	public float patrolPointDist;
	public float patrolPointLeastDelay,patrolPointMostDelay;
	int nextPoint;
	int randomTempIdleAnimNum;
	public bool ActiveMeforAttack;
	public float myStoppingAttackDist,myActivationDist;
	int randomTempAttackAnimNum,randomTempReloadAnimNum;
	bool isAttack,isReload;
	RaycastHit hit;
	Vector3 targetDir;
	bool isPlayerInfront;
	public LayerMask myLayerMask;
	public GameObject playerLegs;
	/// <summary>
	/// Latch for AssignRandomWalkAnim: a walk state is rolled once per patrol leg and not every
	/// frame.
	/// </summary>
	bool isWalkAllowed=true;
	public bool MobileStatic;
	FiringScript myFiringScript;
	int randomAttackAnimNum;
	public GameObject myFakePointer;
	public float raycastStartHeight  =0.5f;

	void Awake() {
		myAnimator = gameObject.GetComponent <Animator> ();
		myNavAgent = gameObject.GetComponent <NavMeshAgent> ();
		myNavAgent.speed = patrolSpeed;
		FPSplayerGO = GameObject.FindGameObjectWithTag ("Player");
		myFiringScript=gameObject.GetComponent<FiringScript>();
	}

	void Start () {
		// This static flag is shared by every enemy, and each enemy's Start clears it.
		GameController_TLC.isPlayerHealthEnded = false;
		if (!isStatic) {
			
			// The integer Random.Range excludes its maximum, so this is a 50/50 choice between 1
			// and the other walk value.
			if (Random.Range (0, 2) == 1) {
				myAnimator.SetInteger ("AnimState", 10);
			} else {
				myAnimator.SetInteger ("AnimState", 1);
			}

			// Picks the first destination so that currentDest is set before Update reads it.
			if (isLinearPathPatrol) {
				SequentialPatrol ();
			} else {
				
				RandomPatrol ();
			}
			isAttack=true;

		} else {
			isAttack=true;
			AssignRandomIdleAnim ();
		}

		// ActiveMeforAttack is public but forced off here. Update turns it on again once the
		// player is within myActivationDist.
		ActiveMeforAttack = false;
		// The integer overload gives 3 or 4, the attack state used by AssignRandomAttackAnim.
		randomAttackAnimNum= Random.Range (3, 5);

		if (myFakePointer) {
			Destroy (myFakePointer);
		}
	}
		


	void Update () {
		// Only turns activation on. It is turned off by the static no-sight branch and by the
		// player-death block.
		if(Vector3.Distance(transform.position,FPSplayerGO.transform.position)<myActivationDist && !GameController_TLC.isPlayerHealthEnded){
			ActiveMeforAttack=true;
		}


		if (!ActiveMeforAttack) {

			if (!isStatic) {

				if (isLinearPathPatrol) {

					// On arrival, queues the next point after a random float delay in [least,
					// most], for example 2 to 5 seconds with least 2 and most 5. While waiting the
					// latch is false and the distance is within range, so neither branch runs and
					// the agent stays stopped.
					if (Vector3.Distance (transform.position, currentDest.position) <=patrolPointDist && getInDestSelectionSequential) {
						Invoke ("SequentialPatrol", Random.Range (patrolPointLeastDelay,patrolPointMostDelay));
						isWalkAllowed=true;
						AssignRandomIdleAnim ();
						getInDestSelectionSequential = false;
						myNavAgent.Stop (true);
					} else if (Vector3.Distance (transform.position, currentDest.position) >patrolPointDist) {
						AssignRandomWalkAnim ();
						myNavAgent.Resume ();
						myNavAgent.speed = patrolSpeed;
						myNavAgent.destination = currentDest.position;
						doTurn=false;
					}
				} else {

					// Random-patrol twin of the sequential branch above, with the same latch and
					// delay rules.
					if (Vector3.Distance (transform.position, currentDest.position) <=patrolPointDist && getInDestSelection) {
						isWalkAllowed=true;
						AssignRandomIdleAnim ();
						Invoke ("RandomPatrol", Random.Range (patrolPointLeastDelay,patrolPointMostDelay));
						getInDestSelection = false;
						myNavAgent.Stop (true);
					}
					else if (Vector3.Distance (transform.position, currentDest.position) > patrolPointDist) {
						AssignRandomWalkAnim ();
						myNavAgent.Resume ();
						myNavAgent.speed = patrolSpeed;
						myNavAgent.destination = currentDest.position;
						doTurn=false;
					}
				}

			} else {
				// A static enemy that is not yet active is held in AnimState 11 every frame.
				myAnimator.SetInteger ("AnimState", 11);
					
			}
			// Firing stays off whenever the enemy is not active.
			myFiringScript.enabled=false;
		} else {
			// Refreshes isPlayerInfront, and may switch on the attack animation and firing.
			DoRaycast ();
			if (!isStatic) {

				if (!MobileStatic) {
					// No line of sight: the agent chases the player's current position at
					// runSpeed, with firing off.
					if (!isPlayerInfront) {
						myNavAgent.destination = FPSplayerGO.transform.position;
						myNavAgent.Resume ();
						myNavAgent.speed = runSpeed;
						isAttack=true;
						AssignRunAnim ();
						myFiringScript.enabled=false;
						doTurn=false;
					} else {
						myNavAgent.Stop (true);
						doTurn = true;
						if(isAttack){
							AssignRandomAttackAnim ();
						}
					}
				}
				else{
					// A MobileStatic enemy hands attacking to MobileAttackEnemyAI_TLC. That
					// component is enabled every frame while this script keeps running.
					gameObject.GetComponent<MobileAttackEnemyAI_TLC>().enabled=true;
				}

			} else {
				if(isPlayerInfront){
					doTurn=true;
					AssignAttackAnimToStaticEnemy ();
				}
				else{
					doTurn=false;
					// A static enemy that loses sight goes inactive. The distance check on the
					// next frame can activate it again.
					ActiveMeforAttack=false;
					myFiringScript.enabled=false;
				}

			}
			// Re-arms the patrol latches and the walk latch, so that after the attack ends the
			// next arrival triggers a wait and a new walk state is picked.
			getInDestSelectionSequential = true;
			getInDestSelection = true;
			isWalkAllowed = true;
		}
	
		if (doTurn) {
			// Within 3 units the enemy turns smoothly at a rate of 6 × deltaTime, with pitch
			// zeroed to keep it upright. Farther away it snaps to face playerLegs.
			if (Vector3.Distance (transform.position, FPSplayerGO.transform.position) < 3) {
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (FPSplayerGO.transform.position - transform.position), Time.deltaTime * 6);
				transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, transform.eulerAngles.z);
			} else {
				transform.LookAt (playerLegs.transform);
			}
		}
		// Player death makes the enemy static and idle. The agent is stopped only when it is on a
		// NavMesh.
		if(GameController_TLC.isPlayerHealthEnded){
			isStatic=true;
			ActiveMeforAttack=false;
			myAnimator.SetInteger ("AnimState", 0);
			if (myNavAgent.isOnNavMesh) {
				myNavAgent.Stop (true);
			}
		}
	}
		

	/// <summary>
	/// Wraps the index. With 3 points, the order is 0, 1, 2, then 3 resets to 0. With an empty
	/// array no destination is set.
	/// </summary>
	void SequentialPatrol(){
		if(nextPoint>=patrolPoints.Length){
			nextPoint=0;
		}
		if (nextPoint < patrolPoints.Length) {
			
			currentDest = patrolPoints [nextPoint];
			nextPoint++;
			getInDestSelectionSequential = true;
		}
		
	}



	/// <summary>
	/// The index is chosen from 0 to Length-1, because the integer maximum is excluded.
	/// </summary>
	void RandomPatrol(){
		if (patrolPoints.Length > 0) {
			currentDest = patrolPoints [Random.Range (0, patrolPoints.Length)];
			getInDestSelection = true;
		}
	}

	void AssignRandomWalkAnim(){
		if(isWalkAllowed){
			isWalkAllowed=false;
			if (Random.Range (0, 2) == 1) {
				myAnimator.SetInteger ("AnimState", 10);
			} else {
				myAnimator.SetInteger ("AnimState", 1);
			}
		}
	}

	/// <summary>
	/// A moving enemy rolls one of the idle states 0, 2 or 11 once. A static enemy also reschedules
	/// this method every 7 to 19 seconds, so its idle changes over time.
	/// </summary>
	void AssignRandomIdleAnim(){
		if (!isStatic) {
			randomTempIdleAnimNum=Random.Range (0, 3);
			if (randomTempIdleAnimNum == 0) {
				myAnimator.SetInteger ("AnimState", 0);
			}
			else if (randomTempIdleAnimNum == 1) {
				myAnimator.SetInteger ("AnimState", 2);
			}

			else if (randomTempIdleAnimNum == 2) {
				myAnimator.SetInteger ("AnimState", 11);
			}
		
		} else {
			Invoke ("AssignRandomIdleAnim", Random.Range (7, 20));
			randomTempIdleAnimNum = Random.Range (0, 3);
			if (randomTempIdleAnimNum == 0) {
				myAnimator.SetInteger ("AnimState", 0);

			} else if (randomTempIdleAnimNum == 1) {
				myAnimator.SetInteger ("AnimState", 2);

			} else if (randomTempIdleAnimNum == 2) {
				myAnimator.SetInteger ("AnimState", 11);

			}


		}
	}

	void AssignRandomAttackAnim(){
		myAnimator.SetInteger ("AnimState", randomAttackAnimNum);
	}

	void IsAttackTrue(){
		isAttack = true;
	}
	void isReloadTrue(){
		isReload = true;
		isAttack = true;
	}
	void IsReloadFalse(){
		isReload = false;
		isAttack = true;
	}

	void AssignRunAnim(){
		myAnimator.SetInteger ("AnimState", 12);
	}

	void AssignAttackAnimToStaticEnemy(){
		myAnimator.SetInteger ("AnimState", 3);
	}



	/// <summary>
	/// The ray from the fire effect toward the player has no length limit. The Reflect and Debug
	/// draws only visualize it in the editor.
	/// </summary>
	void DoRaycast () {
		targetDir = FPSplayerGO.transform.position-myFireEffect.gameObject.transform.position + new Vector3 (0, 0, 0);
		if (Physics.Raycast (myFireEffect.gameObject.transform.position, targetDir, out hit)) {
			Vector3 hitDir = hit.point - transform.position;
			Vector3 reflectDir = Vector3.Reflect (hitDir, hit.normal);

			Debug.DrawLine (myFireEffect.gameObject.transform.position + new Vector3 (0, 0, 0), hit.point, Color.red);
			Debug.DrawRay (hit.point, reflectDir, Color.green);

			// The ray counts as hitting the player if the root of the hit object is tagged Player
			// or the hit object has this exact name.
			if ((hit.collider.gameObject.transform.root.gameObject.tag == "Player") || (hit.collider.gameObject.name == "!!!FPS Player")) {
				isPlayerInfront = true;
				if(isAttack){
					AssignRandomAttackAnim ();
					if(myFiringScript){
						myFiringScript.enabled=true;
					}

				}
			} else {
				// A miss clears isPlayerInfront only after 1 second, so short breaks in sight
				// don't interrupt an attack.
				Invoke ("IsPlayerInfrontFalse", 1);
			}
		}
	}

	/// <summary>
	/// Picks a new attack state, 3 or 4, and schedules itself again in 7 to 13 seconds.
	/// </summary>
	void ChangeRandomAttackNum(){
		randomAttackAnimNum = Random.Range (3, 5);
		Invoke ("ChangeRandomAttackNum", Random.Range (7, 14));
	}

	void GotActive(){
		ActiveMeforAttack = true;
	}

	void IsPlayerInfrontFalse(){
		if(isPlayerInfront) {
			isPlayerInfront = false;
		}
	}
}
