// Stands in for the outside effects pack and camera image effects: the effect's visible flag, a
// full-screen pain flash that fades out, and the night-vision camera effect (an empty component).
using UnityEngine;

public class EffectSettings : MonoBehaviour
{
	public bool IsVisible = true;
}

public class PainFade : MonoBehaviour
{
	// The flash's colour now; its alpha falls to 0 over the fade length.
	Color color;
	float startAlpha, length, elapsed;

	public void FadeIn(Color color, Texture2D texture, float fadeLength)
	{
		this.color = color;
		startAlpha = color.a;
		length = fadeLength;
		elapsed = 0;
	}

	void Update()
	{
		if (length <= 0) return;
		elapsed += Time.deltaTime;
		color.a = startAlpha * Mathf.Clamp(1f - elapsed / length, 0f, 1f);
		if (elapsed >= length) Destroy(gameObject);
	}
}

public class NightVision : MonoBehaviour { }
