/*
 * Drives an Animator-based enemy that walks between attack points on a NavMesh and fires only
 * while a raycast sees the player. Each Update first refreshes isPlayerInfront through DoRaycast.
 * It then moves the agent toward the current point or, once within patrolPointDist, sets the
 * AnimState integer and turns the FiringScript on or off from that flag. Points are picked at
 * random or in order by the same rules as MobileAttackEnemyAI, and ChangeRandomAttackNum keeps
 * re-rolling the attack state used by AssignRandomAttackAnim.
 */
using UnityEngine;


public class MobileAttackEnemyAI_TLC : MonoBehaviour {
	
	public GameObject[] attackPoints;
	private NavMeshAgent navAgent;
	private Transform currentDest;
	public int AttackPointLeastDelay;
	public int AttackPointMostDelay;
	private bool getInDestSelection;
	private bool getInDestSelectionSequential;
	public bool playerDead;
	private GameObject target;
	private bool doTurn;
	private float myTimer;
	public float patrolspeed=1.5f;
	public float patrolPointDist=3f;
	public bool isLinearPathFollow;
	private int nextPoint;
	private bool startFireAudioLoop=true;
	
	public AudioClip fireSound;
	public GameObject myFireEffect;

	private Animator myAnimator;
	private GameObject playerLegs;
	private int randomTempAttackAnimNum;
	private Vector3 targetDir;
	private RaycastHit hit;
	private bool isPlayerInfront;
	private FiringScript myFiringScript;
	private int randomAttackAnimNum;
	private bool isAttack=true;
	
	
	// Use this for initialization
	void Start () 
	{
		
		navAgent=gameObject.GetComponent("NavMeshAgent")as NavMeshAgent;
		navAgent.speed=patrolspeed;
		myTimer=0;
		if(isLinearPathFollow)
		{
			Invoke("SelectLinearAttackPoint",0f);
		}
		else
		{
			Invoke("SelectRandomAttackPoint",0f);
		}
		
		// The target is found by the name "!!!FPS Player", while the body turns toward a separate
		// object named PlayerLegs.
		target=GameObject.Find("!!!FPS Player");
		myAnimator=gameObject.GetComponent("Animator")as Animator;
		playerLegs=GameObject.Find("PlayerLegs");
		isPlayerInfront=false;
		myFiringScript=gameObject.GetComponent("FiringScript")as FiringScript;

		randomAttackAnimNum=Random.Range(3,5);

		ChangeRandomAttackNum();


	}
	
	// Update is called once per frame
	void Update () 
	{
		DoRaycast();
		
		if(doTurn)
		{
			// Within 2 units of the target the enemy stops turning. LookAt can also tilt it, since
			// nothing clears pitch here.
			if(Vector3.Distance(transform.position,target.transform.position)>=2f)
			{
				transform.LookAt(playerLegs.transform);
			}
		}
		if(!isLinearPathFollow)
		{
			
			// Arrival only schedules the next pick and stops the agent. The animation and firing
			// choice is left to the in-range check below, which runs every frame.
			if(Vector3.Distance(transform.position,currentDest.position)<=patrolPointDist && getInDestSelection)						
			{
				Invoke("SelectRandomAttackPoint",Random.Range(AttackPointLeastDelay,AttackPointMostDelay));
				getInDestSelection=false;
				navAgent.Stop(true);
			}	
			else if(Vector3.Distance(transform.position,currentDest.position)>patrolPointDist)
			{
				navAgent.Resume();
				navAgent.speed=patrolspeed;
				navAgent.destination=currentDest.position;
				// AnimState 12 is set while moving, and firing stays off.
				myAnimator.SetInteger("AnimState",12);
				doTurn=false;
				myFiringScript.enabled=false;
			}
			
			
			// While in range, AnimState is 3 with firing on when the player is seen, and 0 with
			// firing off otherwise. This also runs while the enemy waits for the next point.
			if(Vector3.Distance(transform.position,currentDest.position)<=patrolPointDist)
			{
				if(isPlayerInfront)
				{
					myAnimator.SetInteger("AnimState",3);
					myFiringScript.enabled=true;
				}
				else
				{
					myFiringScript.enabled=false;
					myAnimator.SetInteger("AnimState",0);
				}
				doTurn=true;
			}
			
		}
		else
		{
			
			// The in-order mode repeats the same steps under its own arrival flag.
			if(Vector3.Distance(transform.position,currentDest.position)<=patrolPointDist && getInDestSelectionSequential)						
			{
				Invoke("SelectLinearAttackPoint",Random.Range(AttackPointLeastDelay,AttackPointMostDelay));
				getInDestSelectionSequential=false;
				navAgent.Stop(true);
				
			}	
			else if(Vector3.Distance(transform.position,currentDest.position)>patrolPointDist)
			{
				navAgent.Resume();
				navAgent.speed=patrolspeed;
				navAgent.destination=currentDest.position;
				myAnimator.SetInteger("AnimState",12);
				doTurn=false;
				myFiringScript.enabled=false;
			}
			
			
			if(Vector3.Distance(transform.position,currentDest.position)<=patrolPointDist)
			{
				if(isPlayerInfront)
				{
					myAnimator.SetInteger("AnimState",3);
					myFiringScript.enabled=true;
				}
				else
				{
					myFiringScript.enabled=false;
					myAnimator.SetInteger("AnimState",0);
				}
				doTurn=true;
			}
		}
		
	}
	
	
	void SelectRandomAttackPoint()
	{
		if(attackPoints.Length>0)
		{
			currentDest=attackPoints[Random.Range(0,attackPoints.Length)].transform;
			getInDestSelection=true;
		}
	}
	
	void SelectLinearAttackPoint()
	{
		if(nextPoint < attackPoints.Length)
		{
			currentDest=attackPoints[nextPoint].transform;
			nextPoint++;
			getInDestSelectionSequential=true;
		}
		else
		{
			currentDest=attackPoints[0].transform;
			nextPoint=1;
			getInDestSelectionSequential=true;
		}
	}
	
	void CallFireSound()
	{
		if(startFireAudioLoop)
		{
			print ("playing audio");
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{	
				
				gameObject.GetComponent<AudioSource>().PlayOneShot(fireSound,2);
			}
			startFireAudioLoop=false;
			Invoke("startFireAudioLoopTrue",fireSound.length +0.8f);
		}
		
	}
	
	void startFireAudioLoopTrue()
	{
		startFireAudioLoop=true;
	}
	
	void AssignRandomAttackAnim()
	{
		// Uses whichever value ChangeRandomAttackNum rolled last.
		myAnimator.SetInteger("AnimState",randomAttackAnimNum);
		myFiringScript.enabled=true;
		
	}
	
	void IsAttackTrue()
	{
		isAttack=true;
	}
	
	void DoRaycast()
	{
		// The ray starts 0.5 units above the enemy's origin, points at the target's origin and
		// reports the closest collider it hits.
		targetDir=target.transform.position-transform.position;
		
		if(Physics.Raycast(transform.position+new Vector3(0,0.5f,0), targetDir, out hit))
		{
			Vector3 incomingDir=hit.point-transform.position;
			// The reflected direction is used only for the green debug ray.
			Vector3 reflectedDir=Vector3.Reflect(incomingDir,hit.normal);
			Debug.DrawLine(transform.position+new Vector3(0,0.5f,0),hit.point,Color.red);
			Debug.DrawRay(hit.point,reflectedDir,Color.green);
			
			// A hit whose root is tagged Player marks the player as seen and enables firing. A hit
			// on a root with this object's own name, or no hit at all, leaves the flag unchanged.
			if(hit.collider.gameObject.transform.root.gameObject.tag == "Player")
			{
				isPlayerInfront=true;
				print("Player Found");
				myFiringScript.enabled=true;
			}
			else if(hit.collider.gameObject.transform.root.gameObject.name !=  gameObject.name)
			{
				isPlayerInfront=false;
			}
		}
	}
	
	void ChangeRandomAttackNum()
	{
		
		
		// Random.Range(3,5) with ints gives 3 or 4, and the method keeps rescheduling itself every
		// 7 to 13 s.
		randomAttackAnimNum=Random.Range(3,5);
		
		Invoke("ChangeRandomAttackNum",Random.Range(7,14));
		
	}
	
	
}
