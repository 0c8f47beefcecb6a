using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The on-screen blood of a tank hit: tankHit shows the overlay at full strength, then it fades
/// out and this component turns itself off.
/// </summary>
public class OnscreenBlood : MonoBehaviour {

	public Image bloodOverlay;
	public float fadeSpeed = 0.5f;

	float alpha;

	public void tankHit()
	{
		alpha = 1f;
		SetAlpha();
	}

	void Update ()
	{
		alpha -= Time.deltaTime * fadeSpeed;
		if (alpha <= 0)
		{
			alpha = 0;
			enabled = false;
		}
		SetAlpha();
	}

	void SetAlpha()
	{
		Color c = bloodOverlay.color;
		c.a = alpha;
		bloodOverlay.color = c;
	}
}
