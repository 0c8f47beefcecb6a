/*
 * Moves a prisoner with a NavMeshAgent and plays its legacy animations. While any object tagged
 * EnemyRoot exists, the behaviour depends on FPSInputController.firstFire. If it is set and the
 * lock is intact, the prisoner runs between random patrol points. Otherwise it walks back to the
 * first point. Once no such object exists, the lock object is shown. If the static lockBroken flag
 * is then set, the prisoner walks to AfterMissionCompletePoint while the door plays its opening
 * animation.
 */
using UnityEngine;

public class PrisonerAI : MonoBehaviour {

	public GameObject[] patrolPointsInsidePrison;
	
	NavMeshAgent myAgent;

	private bool selectNextPt=true;

	public AnimationClip runInside;

	public AnimationClip[] afraidAnims;

	int currentDest;

	public GameObject AfterMissionCompletePoint;

	/// <summary>
	/// This flag is static and shared by every prisoner. Start resets it to false, and nothing in
	/// this class sets it true.
	/// </summary>
	public static bool lockBroken;

	public GameObject door;
	public GameObject lockGO;
	// Use this for initialization

	void Start () {
		myAgent=gameObject.GetComponent<NavMeshAgent>();
		// ClampForever holds the door on its last opening frame, because Update replays
		// DoorOpening every frame while the lock is broken.
		door.GetComponent<Animation>()["DoorOpening"].wrapMode = WrapMode.ClampForever;
		lockBroken=false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.FindGameObjectsWithTag("EnemyRoot").Length>0){
			if(FPSInputController.firstFire && lockBroken==false)
			{
				if(selectNextPt==true)
				{
					// Clearing the flag and restoring it through Invoke after five seconds allows
					// at most one new destination every five seconds.
					selectNextPt=false;
					Invoke ("selectNextPtTrue",5f);
					currentDest=Random.Range(0,patrolPointsInsidePrison.Length);
					myAgent.SetDestination(patrolPointsInsidePrison[currentDest].transform.position);	
				}

				if(Vector3.Distance(transform.position,patrolPointsInsidePrison[currentDest].transform.position)<0.5f)
				{
					idleAnimPlay();
				}
				else
				{
					runInPrison();
				}
			}
			else
			{
				myAgent.SetDestination(patrolPointsInsidePrison[0].transform.position);	
				if(Vector3.Distance(transform.position,patrolPointsInsidePrison[0].transform.position)<0.5f)
				{
					idleAnimPlay();
				}
				else{
					GetComponent<Animation>().Play("maleWalk", PlayMode.StopAll);
				}
				
				
			}			
		}
		else
		{
			if(lockGO)
			{
				lockGO.SetActive(true);
			}
			if(lockBroken==true)
			{
				myAgent.speed=1.8f;
				GetComponent<Animation>().Play("maleWalk", PlayMode.StopAll);
				myAgent.SetDestination(AfterMissionCompletePoint.transform.position);
			}
			else
			{
				idleAnimPlay();
			}
		}

		if(lockBroken==true)
		{
			door.GetComponent<Animation>().Play("DoorOpening", PlayMode.StopAll);
		}
		// This check runs after the branches above, so reaching the exit point replaces their walk
		// animation with the idle one in the same frame.
		if(Vector3.Distance(gameObject.transform.position,AfterMissionCompletePoint.transform.position)<0.5f)
		{
			idleAnimPlay();
		}


	}

	  void selectNextPtTrue()
	{
		selectNextPt=true;
	}

	void runInPrison()
	{
		GetComponent<Animation>().Play(runInside.name, PlayMode.StopAll);
		
	}

	void idleAnimPlay()
	{
		GetComponent<Animation>().Play (afraidAnims[0].name, PlayMode.StopAll);
	}
}
