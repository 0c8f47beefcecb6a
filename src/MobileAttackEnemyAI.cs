/*
 * Moves an enemy between attack points on a NavMesh and makes it fire at the object named Player
 * whenever it reaches one. Start schedules the first point, picked at random or in order depending
 * on isLinearPathFollow. Update then runs the agent toward that point. On arrival the enemy stops,
 * plays a random attack clip, turns toward the target and schedules the next point after a random
 * wait. Being hit reschedules that pick, and CallFireSound limits the fire sound to one play per
 * clip length plus 0.8 s.
 */
using UnityEngine;


public class MobileAttackEnemyAI : MonoBehaviour {


	public GameObject[] attackPoints;
	private NavMeshAgent navAgent;
	private Transform currentDest;
	public AnimationClip[] AttackAnimations;
	public AnimationClip runAnim;
	public AnimationClip walkAnim;
	public AnimationClip fireAnim;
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
		
		target=GameObject.Find("Player");
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		if(doTurn)
		{
			// Turns smoothly toward the target, then drops pitch and roll so the enemy only turns
			// about the vertical axis.
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(target.transform.position-transform.position),Time.deltaTime*6);
			transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,0); 
		}


		if(!isLinearPathFollow)
		{

			// The flag makes this branch run once per arrival. Random.Range with ints excludes the
			// maximum, so delays of 2 and 5 give a wait of 2, 3 or 4 s. Until the next point is
			// picked, neither branch runs and the attack pose holds.
			if(Vector3.Distance(transform.position,currentDest.position)<=patrolPointDist && getInDestSelection)						
			{
				Invoke("SelectRandomAttackPoint",Random.Range(AttackPointLeastDelay,AttackPointMostDelay));
				getInDestSelection=false;
				int randomAttack=Random.Range(0,AttackAnimations.Length);
				navAgent.Stop(true);
				GetComponent<Animation>().CrossFade(AttackAnimations[randomAttack].name, 0.7f, PlayMode.StopSameLayer);
				myFireEffect.SetActive(true);
				doTurn=true;

				CallFireSound();
			}	
			else if(Vector3.Distance(transform.position,currentDest.position)>patrolPointDist)
			{
				print("me idhr hun");
				navAgent.Resume();
				navAgent.speed=patrolspeed;
				navAgent.destination=currentDest.position;
				GetComponent<Animation>().CrossFade(runAnim.name, 0.2f, PlayMode.StopSameLayer);
				doTurn=false;
				
				myFireEffect.SetActive(false);
			}
		}
		else
		{
			
			// Same arrival handling as the random mode, gated by its own flag.
			if(Vector3.Distance(transform.position,currentDest.position)<=patrolPointDist && getInDestSelectionSequential)						
			{
				print("me idhr hun");
				Invoke("SelectLinearAttackPoint",Random.Range(AttackPointLeastDelay,AttackPointMostDelay));
				getInDestSelectionSequential=false;
				int randomAttack=Random.Range(0,AttackAnimations.Length);
				navAgent.Stop(true);
				
				GetComponent<Animation>().CrossFade(AttackAnimations[randomAttack].name, 0.7f, PlayMode.StopSameLayer);
				myFireEffect.SetActive(true);
				doTurn=true;

				CallFireSound();

			}	
			else if(Vector3.Distance(transform.position,currentDest.position)>patrolPointDist)
			{
				print("me idhr hun");
				navAgent.Resume();
				navAgent.speed=patrolspeed;
				navAgent.destination=currentDest.position;
				GetComponent<Animation>().CrossFade(runAnim.name, 0.2f, PlayMode.StopSameLayer);
				doTurn=false;
				myFireEffect.SetActive(false);
			}
		}

		if(!isLinearPathFollow)
		{
			// Being hit while waiting picks a new point 0.5 s after the hit, in place of the one
			// already due.
			if(GetComponent<Animation>().IsPlaying("HitFromFront") && !getInDestSelection) 
			{
				myFireEffect.SetActive(false);
				// This runs on every frame of the hit clip, so the pending pick keeps being pushed
				// back until 0.5 s after the clip stops playing.
				CancelInvoke("SelectRandomAttackPoint");
				Invoke("SelectRandomAttackPoint",0.5f);
			}
		}
		else
		{
			if(GetComponent<Animation>().IsPlaying("HitFromFront") && !getInDestSelectionSequential) 
			{
				myFireEffect.SetActive(false);
				CancelInvoke("SelectLinearAttackPoint");
				Invoke("SelectLinearAttackPoint",0.5f);
			}
		}



	}
	
	
	void SelectRandomAttackPoint()
	{
		// With no attack points, nothing is chosen and the arrival flag stays false. A random pick
		// can repeat the current point, and the enemy then attacks there again at once.
		if(attackPoints.Length>0)
		{
			currentDest=attackPoints[Random.Range(0,attackPoints.Length)].transform;
			getInDestSelection=true;
		}
	}
	
	/// <summary>
	/// Visits points in order, then starts again from the first: with 3 points 0,1,2,0.
	/// </summary>
	void SelectLinearAttackPoint()
	{
		// nextPoint starts at 0 and holds the index to visit next; after a wrap it is 1.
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
			// The gate closes whether or not sound is on and reopens after the clip length plus
			// 0.8 s, for example 2.0 s for a 1.2 s clip.
			Invoke("startFireAudioLoopTrue",fireSound.length +0.8f);
		}
		
	}
	
	void startFireAudioLoopTrue()
	{
		startFireAudioLoop=true;
	}
	
	
}
