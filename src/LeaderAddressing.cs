/*
 * Loops through animation clips, holding each for its matching timers entry, while turning the
 * character to face lookDirection. It removes itself after the player's first shot.
 */
using UnityEngine;

public class LeaderAddressing : MonoBehaviour {

	public GameObject lookDirection;
	public AnimationClip[] Anims;
	int RandomIdleAnim;

	int index = 0;
	public int[] timers;

	void Start()
	{
		GetComponent<Animation>() [Anims[0].name].speed = 0.5f;
		NextAnimation();
	}

	// Update is called once per frame
	void Update () 
	{
		if (FPSInputController.firstFire) {
			Destroy (this);
		}
		
		 //Look at the object while yelling on them.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(lookDirection.transform.position - transform.position), Time.deltaTime * 6);

		// Zeroes pitch and roll so only the yaw follows the target.
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		
	}


	void NextAnimation()
	{
		// Wraps after the last timer, so Anims needs at least as many entries as timers.
		if (index == timers.Length) 
		{
			index=0;
		}

		
					GetComponent<Animation>().CrossFade(Anims [index].name,0.7f, PlayMode.StopAll);
					Invoke ("NextAnimation",timers [index]);
					index++;
	}


}
