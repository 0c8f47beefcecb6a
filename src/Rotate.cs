/*
 * Each late frame, orbits this object around Target about the world up axis at RotationFactor
 * degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	public Transform Target;

	public float RotationFactor = 5;

	void LateUpdate()
	{
		if (Target != null)
		{
			// Perform the rotation.
			gameObject.transform.RotateAround(Target.position, Vector3.up, RotationFactor * Time.deltaTime);
					}
	}
}
