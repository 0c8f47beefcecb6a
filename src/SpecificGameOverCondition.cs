/*
 * Holds this enemy in a scripted state until FPSInputController.firstFire is set, then enables
 * EnemypetrolAI and removes itself. Before that, once 35 seconds have passed, it walks to
 * SeePlayerPoint and plays a look-around. It then turns toward Player with a warning animation.
 */
using UnityEngine;

public class SpecificGameOverCondition : MonoBehaviour {

	private Transform activationPoint;

	public AnimationClip casualWalk;
	public AnimationClip warning;
	public AnimationClip lookAround;

	private NavMeshAgent myAgent;
	private bool toPlayWarningAnim;
	private bool toPlayLookaround=true;

	private float myTimer;
	void Start () 
	{
		myTimer = 0;
		myAgent = gameObject.GetComponent<NavMeshAgent>();

		myAgent.speed = 2.0f;
		activationPoint = GameObject.Find("SeePlayerPoint").transform;
	}
	
	void Update () 
	{
		myTimer+=Time.deltaTime;
		if(FPSInputController.firstFire)
		{
			gameObject.GetComponent<EnemypetrolAI>().enabled = true;
			Destroy(this);
		}

		else
		{
			gameObject.GetComponent<EnemypetrolAI>().enabled = false;
			
			// The scripted walk starts only once this component has run for more than 35 seconds.
			if(myTimer>35.0f)	
			{
				print ("m here");
				myAgent.SetDestination(activationPoint.position);
				
				if(Vector3.Distance(transform.position,activationPoint.position)>0.2f)
				{
					GetComponent<Animation>().CrossFade(casualWalk.name,0.7f,PlayMode.StopAll);
				}
				
				else if(toPlayLookaround)
				{
					GetComponent<Animation>().Play(lookAround.name,PlayMode.StopAll);
					Invoke("StopLookAround",7.0f);
				}
				else if(toPlayWarningAnim)
				{
					transform.rotation  = Quaternion.Slerp(transform.rotation,
					                                       Quaternion.LookRotation(GameObject.Find("Player").transform.position - transform.position),Time.deltaTime*3);
					
					// Keeps only the yaw, so the enemy turns without tilting toward the player's
					// height.
					transform.eulerAngles = new Vector3(0.0f,transform.eulerAngles.y,0.0f);
					
					
					GetComponent<Animation>().Play(warning.name,PlayMode.StopAll);
			
				}
			}
		}
	}

	void StopLookAround()
	{
		toPlayLookaround = false;
		toPlayWarningAnim = true;

		// After two seconds of warning, the static firstFire flag is set. The next Update then
		// hands control to the patrol AI and removes this script.
		Invoke("ActivateMyAI",2.0f);
	}

	void ActivateMyAI()
	{
		FPSInputController.firstFire = true;
	}
}
