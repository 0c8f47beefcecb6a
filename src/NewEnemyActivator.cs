/*
 * Each frame, once activationAfterDeath is set, wakes a replacement enemy for each of the first
 * two slots whose original has been destroyed.
 */
using UnityEngine;

public class NewEnemyActivator : MonoBehaviour {

	public bool activationAfterDeath;
	public GameObject[] enemyToBeReplaced;
	public GameObject[] replaceWithEnemy;
	public bool SetActiveTrue;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

		if(activationAfterDeath && !SetActiveTrue)
		{
			// Unity's bool test on a destroyed object gives false. SetActiveTrue chooses between
			// enabling the EnemypetrolAI script and activating the whole object. Both arrays need
			// at least two entries.
			if(!enemyToBeReplaced[0] && replaceWithEnemy[0])
				replaceWithEnemy[0].GetComponent<EnemypetrolAI>().enabled=true;
			if(!enemyToBeReplaced[1] && replaceWithEnemy[1])
				replaceWithEnemy[1].GetComponent<EnemypetrolAI>().enabled=true;
		}
		else  if(activationAfterDeath && SetActiveTrue)
		{
			if(!enemyToBeReplaced[0] && replaceWithEnemy[0])
				replaceWithEnemy[0].SetActive(true);
			if(!enemyToBeReplaced[1] && replaceWithEnemy[1])
				replaceWithEnemy[1].SetActive(true);
		}



	}
}
