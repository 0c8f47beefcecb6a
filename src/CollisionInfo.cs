/*
 * Carries a raycast hit as event arguments for collision handlers.
 */
using System;
using UnityEngine;

public class CollisionInfo : System.EventArgs
{
	public RaycastHit Hit;
}
