/*
 * Moves the object back and forth along world z between zlimitmin and zlimitmax at speedstep units
 * per second. ldirection records whether it is on the rising leg (0) or the falling leg (1).
 */
using System;
using UnityEngine;

[Serializable]
public class CarMoverZ : MonoBehaviour
{
	private int ldirection;

	public int zlimitmin;

	public int zlimitmax;

	public int speedstep;

	public CarMoverZ()
	{
		zlimitmin = -24;
		zlimitmax = 24;
		speedstep = 7;
	}

	public virtual void Awake()
	{}

	public virtual void FixedUpdate()
	{
		// Each step runs both checks. The else branches reassert the yaw every step, 270 on the
		// falling leg and 90 on the rising one, and the turn at a limit moves the object back
		// within that same step.
		if (!(transform.position.z >= zlimitmax) && ldirection == 0)
		{
			Vector3 position;
			position = transform.position;
			position.z = transform.position.z + (speedstep * Time.deltaTime);
			transform.position = position;
		}
		else
		{
			transform.rotation = Quaternion.Euler(0, 270, 0);
			ldirection = 1;
		}
		if (!(transform.position.z <= zlimitmin) && ldirection == 1)
		{
			Vector3 position;
			position = transform.position;
			position.z = transform.position.z - (speedstep * Time.deltaTime);
			transform.position = position;
		}
		else
		{
			ldirection = 0;
			transform.rotation = Quaternion.Euler(0, 90, 0);
		}
	}

	public virtual void Main()
	{}
}
