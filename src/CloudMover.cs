/*
 * Moves its object back and forth along X between xlimitmin and xlimitmax at speedstep units per
 * second. ldirection is 0 while moving right and 1 while moving left.
 */
using System;
using UnityEngine;

[Serializable]
public class CloudMover : MonoBehaviour
{
	private int ldirection;
	public int xlimitmin = -24;
	public int xlimitmax = 24;
	public int speedstep = 10;

	void Update ()
	{
		if (!(transform.position.x >= xlimitmax) && ldirection == 0) {
			float newX = (transform.position.x + (speedstep * Time.deltaTime));
			Vector3 newPos = transform.position;
			newPos.x = newX;
			transform.position = newPos;
		} else {
			// Both checks run in the same frame, so on reaching xlimitmax the leftward step starts
			// at once.
			ldirection = 1;
		}
		if (!(transform.position.x <= xlimitmin) && ldirection == 1) {
			float newX = (transform.position.x - (speedstep * Time.deltaTime));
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
