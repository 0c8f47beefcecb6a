using UnityEngine;

/// <summary>
/// Sits on the HealthDecreaser object that the enemies and the helicopter turn on while they fire:
/// while it is active the HealthBar shrinks, and GameController reads the player's health from it.
/// </summary>
public class HealthDecreaser : MonoBehaviour {

	public float perSecond = 0.02f;
	RectTransform healthBar;

	void Start () {
		healthBar = GameObject.Find ("HealthBar").GetComponent<RectTransform> ();
	}

	void Update () {
		if (GameController.isPause || GameController.isGameOver || GameController.isMissionComplete) {
			return;
		}
		float step = perSecond * Time.deltaTime;
		Vector3 scale = healthBar.localScale;
		scale.x = scale.x > step ? scale.x - step : 0f;
		healthBar.localScale = scale;
	}
}
