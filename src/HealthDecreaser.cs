using UnityEngine;

/// <summary>
/// Sits on the decreaser objects that the enemies and the helicopter turn on while they fire: while
/// one is active the health bar it is given shrinks, and GameController reads the player's health
/// from that bar.
/// </summary>
public class HealthDecreaser : MonoBehaviour {

	public float perSecond = 0.02f;
	public RectTransform healthBar;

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
