/*
 * Grows the object's x and z scale by 0.1 per second until either reaches 2, keeping y at zero.
 */
using UnityEngine;

public class size : MonoBehaviour
{
	float xValue,zValue, width;

	void Start()
	{
		xValue = transform.localScale.x;
		zValue = transform.localScale.z;
	}

	void Update()
	{
		if(xValue < 2 && zValue < 2)
		{
			xValue += Time.deltaTime/10;
			zValue += Time.deltaTime/10;
			transform.localScale = new Vector3(xValue,0,zValue); 
		}
	}
}
