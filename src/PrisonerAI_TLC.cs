/*
 * Makes a caged prisoner follow the player once the static isFollowPlayer flag is set. While the
 * player is outside the cell, the prisoner moves along a hoMove path and pauses when the player is
 * close. On reaching myLastHoMovePoint, control passes to the NavMeshAgent, which chases the
 * player and picks idle, walk or run by distance. While the player is inside the cell, the
 * prisoner turns to face them.
 */
using UnityEngine;

public class PrisonerAI_TLC : MonoBehaviour {

	NavMeshAgent myAgent;

	GameObject FPSplayerGO;

	public bool isLockBroken;

	/// <summary>
	/// Every instance's Start resets this flag to false, and nothing in this class sets it true.
	/// </summary>
	public static bool isFollowPlayer;
	/// <summary>
	/// This flag is shared by all prisoners and starts true in each scene. PlayerInsideCell sets it
	/// as the player enters and leaves.
	/// </summary>
	public static bool isPlayerInsideCell=true;

	hoMove myHomove;
	public float myMinDistanceFromPlayerinCell;
	public GameObject myLastHoMovePoint;

	bool IamOutsideCell;
	bool isOnceCalled;

	bool activateMyNavmesh;

	public AnimationClip idle;
	public AnimationClip walk;
	public AnimationClip cautiousWalk;
	public AnimationClip runAnim;

	public float myDistFromPlayerOutCell;
	public float cushionDist=4f;
	public float myRunSpeed=4f;

	public GameObject playerLegs;

	public bool isprint;

	// Use this for initialization
	void Start () 
	{
		myAgent=gameObject.GetComponent<NavMeshAgent>();
		// The player is found by its exact object name, the same name that PlayerInsideCell
		// matches.
		FPSplayerGO=GameObject.Find("!!!FPS Player");
		myHomove=gameObject.GetComponent<hoMove>();


		isFollowPlayer=false;
		isPlayerInsideCell=true;
		playerLegs=GameObject.Find("PlayerLegs");

		// Random.Range(0,2) returns 0 or 1, so walk and idle each independently have an even
		// chance of playing at 0.9 speed.
		if(Random.Range(0,2)==0){
			GetComponent<Animation>()[walk.name].speed=0.9f;
		}
		if(Random.Range(0,2)==0){
			GetComponent<Animation>()[idle.name].speed=0.9f;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(isFollowPlayer && !IamOutsideCell)
		{
			if(isPlayerInsideCell==false){
				// Because enabled was just set true, the else-if test below always passes, so the
				// path resumes whenever the player is at least myMinDistanceFromPlayerinCell away.
				myHomove.enabled=true;
				if(Vector3.Distance(transform.position,FPSplayerGO.transform.position)<myMinDistanceFromPlayerinCell)
				{
					StopHomove();
				}
				else if(myHomove.enabled){
					StartHomove();
				}

				if(Vector3.Distance(transform.position,myLastHoMovePoint.transform.position)<0.2f)
				{
					StopHomove();
					myHomove.Stop();
					IamOutsideCell=true;
				}
				
			}
			else
			{
				Invoke ("PlayIdleAnim",2f);
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (FPSplayerGO.transform.position-transform.position), Time.deltaTime * 6); 
				// Zeroing the x and z angles keeps the prisoner upright, so it turns only about
				// the vertical axis.
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			}
		}
		else if(IamOutsideCell && isOnceCalled==false)
		{
			isOnceCalled=true;
			StopHomove();
			myHomove.enabled=false;
			activateMyNavmesh=true;
		}

		if(activateMyNavmesh)
		{
			myAgent.enabled=true;
			myAgent.destination=FPSplayerGO.transform.position;

			// As an example, with myDistFromPlayerOutCell 3 and cushionDist 4, the prisoner stops
			// under 3, walks at 1.5 from 3 to 7, and runs at myRunSpeed beyond 7.
			if(Vector3.Distance(transform.position,FPSplayerGO.transform.position)<myDistFromPlayerOutCell)
			{
				myAgent.speed=0;
				GetComponent<Animation>().CrossFade(idle.name, 0.5f, PlayMode.StopAll);
			}
			else if(Vector3.Distance(transform.position,FPSplayerGO.transform.position)>(myDistFromPlayerOutCell+cushionDist))
			{
				myAgent.Resume();
				myAgent.speed=myRunSpeed;
				GetComponent<Animation>().CrossFade(runAnim.name, 0.5f, PlayMode.StopAll);
			}
			else
			{
				myAgent.Resume();
				myAgent.speed=1.5f;
				GetComponent<Animation>().CrossFade(walk.name, 0.5f, PlayMode.StopAll);
			}
		}


	}

	void StopHomove()
	{
		myHomove.Pause ();
	}
	void StartHomove()
	{
		myHomove.Resume();
	}

	void PlayIdleAnim()
	{
		GetComponent<Animation>().CrossFade(idle.name, 0.5f, PlayMode.StopAll);
	}
}
