using UnityEngine;

/// <summary>
/// The lock on the prisoner's cell in Level9, shown once no enemy is left: the sniper's shot
/// (ApplyDamage) breaks it, so PrisonerAI opens the door and GameController completes the mission.
/// </summary>
public class PrisonLock : MonoBehaviour {

	void ApplyDamage (float damage) {
		PrisonerAI.lockBroken = true;
		GameController.isMissionComplete = true;
		Destroy (gameObject);
	}
}
