/*
 * Moves the object back and forth along world x between xlimitmin and xlimitmax at speedstep units
 * per second. It faces yaw 0 going up and yaw 180 going down, and ldirection holds the current leg
 * (0 up, 1 down).
 */
using System;
using UnityEngine;

[Serializable]
public class CarMover : MonoBehaviour
{
	private int ldirection;

	public int xlimitmin;

	public int xlimitmax;

	public int speedstep;

	public CarMover()
	{
		xlimitmin = -24;
		xlimitmax = 24;
		speedstep = 10;
	}

	public virtual void Awake()
	{}

	public virtual void FixedUpdate()
	{
		// Both checks run every step, so at the upper limit the first else flips ldirection to 1
		// and the second block moves back in that same step. With a 0.02 s step and speedstep 10,
		// each step moves 0.2 units.
		if (!(transform.position.x >= xlimitmax) && ldirection == 0)
		{
			Vector3 position;
			position = transform.position;
			position.x = transform.position.x + (speedstep * Time.deltaTime);
			transform.position = position;
		}
		else
		{
			transform.rotation = Quaternion.Euler(0, 180, 0);
			ldirection = 1;
		}
		if (!(transform.position.x <= xlimitmin) && ldirection == 1)
		{
			Vector3 position;
			position = transform.position;
			position.x = transform.position.x - (speedstep * Time.deltaTime);
			transform.position = position;
		}
		else
		{
			ldirection = 0;
			transform.rotation = Quaternion.Euler(0, 0, 0);
		}
	}

	public virtual void Main()
	{}
}
