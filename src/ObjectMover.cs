/*
 * Sweeps its object along X between -12 and 12 at 6 units per second, reversing at each bound.
 * ldirection 0 moves right and 1 moves left.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectMover : MonoBehaviour
{
	private int ldirection;

	void Update ()
	{
		if (!(transform.position.x >= 12) && ldirection == 0) {
			float newX = (transform.position.x + (6 * Time.deltaTime));
			Vector3 newPos = transform.position;
			newPos.x = newX;
			transform.position = newPos;
		} else {
			ldirection = 1;
		}
		if (!(transform.position.x <= -12) && ldirection == 1) {
			float newX = (transform.position.x - (6 * Time.deltaTime));
			Vector3 newPos = transform.position;
			newPos.x = newX;
			transform.position = newPos;
		} else {
			ldirection = 0;
		}
	}

	void Main ()
	{
	}
}
