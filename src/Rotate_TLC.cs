/*
 * Each late frame, orbits this object around Target about the world forward axis at RotationFactor
 * degrees per second.
 */
using UnityEngine;

public class Rotate_TLC : MonoBehaviour {

	public Transform Target;

	public float RotationFactor = 5;

	void LateUpdate()
	{
		if (Target != null)
		{
			gameObject.transform.RotateAround(Target.position, Vector3.forward, RotationFactor * Time.deltaTime);
					}
	}
}
