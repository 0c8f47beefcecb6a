using UnityEngine;

/// <summary>
/// Shakes this object while shake is above 0; shake eases back to 0 and the object returns to
/// where it was.
/// </summary>
public class shakerJS : MonoBehaviour
{
	public float shake = 0;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;

	private Vector3 originalPos;

	void Start()
	{
		originalPos = transform.localPosition;
	}

	void Update()
	{
		if (shake > 0)
		{
			transform.localPosition = originalPos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * (shakeAmount * shake);
			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shake = 0;
			transform.localPosition = originalPos;
		}
	}
}
