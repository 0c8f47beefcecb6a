/*
 * Picks one of two death states on the Animator and counts a kill for GameController_TLC. When an
 * animation event calls GeneratePickUp, it drops myPickup slightly above the body.
 */
using UnityEngine;

public class RandomDeathAnimator : MonoBehaviour {
	     
	public bool willBeDestroyed=true;

	Animator myAnimator;

	bool willGeneratePickup;

	public GameObject myPickup;

	public bool dontGeneratePickup;
	// Use this for initialization
	void Start () 
	{
		if(willBeDestroyed)
		{
			Destroy(gameObject,5f);
		}
		myAnimator=gameObject.GetComponent<Animator>();
		// The integer Random.Range excludes its upper bound, so AnimState is 8 or 9.
		myAnimator.SetInteger("AnimState",Random.Range(8,10));
		willGeneratePickup=true;
		GameController_TLC.enemyKillCounter++;
		GameObject.Find("GameController").GetComponent<GameController_TLC>().UpdateEnemyCount();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	//	called from animation
	void GeneratePickUp()
	{
		if(willGeneratePickup && myPickup && dontGeneratePickup==false)
		{
			Instantiate(myPickup,transform.position+new Vector3(0,0.2f,0),Quaternion.identity);
		}
	}
}
