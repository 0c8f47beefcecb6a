using UnityEngine;

public class EnemyAISwitcher : MonoBehaviour { 

	public bool OnlyOneTimeSwitchAI;
	public bool BothAIAlternateSwitch;
	public float AIswitchMinTime;
	public float AIswitchMaxTime;

	// Use this for initialization
	void Start () {
	
		if (BothAIAlternateSwitch) {

			AlternateAIswitch();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if (GetComponent<MobileAttackEnemyAI> () && OnlyOneTimeSwitchAI && FPSInputController.firstFire) {

			if (GetComponent <EnemypetrolAI> ()) {

				GetComponent <EnemypetrolAI> ().enabled = false;
			}

			if ( GetComponent<MobileAttackEnemyAI> ()) {

				GetComponent<MobileAttackEnemyAI> ().enabled = true;
			}


		} else if (!OnlyOneTimeSwitchAI) {

			if (GetComponent <EnemypetrolAI> ()) {

				GetComponent <EnemypetrolAI> ().enabled = true;
			}
			
			if ( GetComponent<MobileAttackEnemyAI> ()) {
				
				GetComponent<MobileAttackEnemyAI> ().enabled = false;
			}


		}
	
	}

	void AlternateAIswitch () {

		Invoke ("AlternateAIswitch", Random.Range (AIswitchMinTime, AIswitchMaxTime));
		OnlyOneTimeSwitchAI = !OnlyOneTimeSwitchAI;
	}
}
