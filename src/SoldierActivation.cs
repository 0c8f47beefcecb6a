/*
 * Waits until the count of EnemyRoot-tagged objects falls below a threshold chosen by this
 * object's name: 7 or 5. It then activates the listed enemies and the next instantiator and
 * destroys itself, so it fires once.
 */
using UnityEngine;

public class SoldierActivation : MonoBehaviour {


	public GameObject[] enemiesFirstActivation;
	public GameObject nextInstantiator;

	private float myTimer;
	void Start () 
	{
		myTimer = 1;
	}
	
	void Update () 
	{
		if((GameObject.FindGameObjectsWithTag("EnemyRoot").Length<7 && this.gameObject.name == "First 3 Instantiater") ||
		   (GameObject.FindGameObjectsWithTag("EnemyRoot").Length<5 && this.gameObject.name == "second 3 Instantiater"))
		{
			for(int i=0;i<enemiesFirstActivation.Length;i++)
			{
				if(enemiesFirstActivation[i])
				{
					enemiesFirstActivation[i].SetActive(true);
				}
			}
			
			if(nextInstantiator)
			{
				nextInstantiator.SetActive(true);
			}
			Destroy(this.gameObject);
		}
	}
}
