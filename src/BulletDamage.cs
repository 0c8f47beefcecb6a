using UnityEngine;

public class BulletDamage : MonoBehaviour 
{

	public float damageAmount = 10;

	public GameObject metalHitEffect;
	public GameObject woodHitEffect;
	public GameObject snowHitEffect;

	void  Start ()
	{

		if (Application.loadedLevelName == "Level_TLC_1") {

			damageAmount = 50;
		}

		if (Application.loadedLevelName == "Level_TLC_2") {

			damageAmount = 100;
		}

		if (Application.loadedLevelName == "Level_TLC_3") {

			damageAmount = 100;
		}

		if (Application.loadedLevelName == "Level_TLC_4") {

			damageAmount = 130;
		}

		if (Application.loadedLevelName == "Level_TLC_5") {

			damageAmount = 150;
		}


	
	}
	
	// Update is called once per frame
	void  Update ()
	{

	
	}
	void OnCollisionEnter (Collision Other )
	{
		

			
		
				if (Other.gameObject.tag =="Player")
				{

						Other.gameObject.GetComponent<CustomHealth>().ApplyDemage(damageAmount);

				}
				
				
				if (Other.gameObject.name =="Prisoner")
				{

						Other.gameObject.SendMessage ("ApplyDamage", damageAmount, SendMessageOptions.DontRequireReceiver);
					
				}
		
				Destroy (gameObject);
		
		
	}


}
