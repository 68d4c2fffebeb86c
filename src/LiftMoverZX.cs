/*
 * Shuttles the object back and forth between limitmin and limitmax at 0.5 units per second, along
 * X when movaxis is 0 and along Z for any other value, reversing at once at each end. While the
 * player touches it, the player's drag and angular drag go up and SpecialFollow.altezza is set to
 * 5; leaving restores the drag values and sets altezza to 3.
 */
using System;
using UnityEngine;

[Serializable]
public class LiftMoverZX : MonoBehaviour
{
	/// <summary>
	/// 0 moves toward limitmax and 1 toward limitmin; a flip from 0 to 1 lets the reverse branch
	/// run in the same frame.
	/// </summary>
	private int ldirection;

	public int movaxis;

	private SpecialFollow CameraMono;

	private GameObject oplayer;

	private GameObject cam;

	private Rigidbody rplayer;

	private float heightChange = 5f;

	public float limitmin;

	public float limitmax;

	private float speedstep = 0.5f;

	public virtual void Start()
	{
		oplayer = GameObject.Find("Player");
		rplayer = (Rigidbody)oplayer.GetComponent(typeof(Rigidbody));
		cam = GameObject.Find("Main Camera");
		CameraMono = (SpecialFollow)GetComponent(typeof(SpecialFollow));
	}

	public virtual void Update()
	{
		Vector3 position;
		if (movaxis == 0)
		{
			if (ldirection == 0)
			{
				// Example: with limitmax 4, x at 3.99 and a step of 0.02, x becomes 4.01; the next
				// frame finds it not below 4 and reverses.
				if (!(transform.position.x < limitmax))
				{
					ldirection = 1;
				}
				else
				{
					float newX = transform.position.x + speedstep * Time.deltaTime;
					position = transform.position;
					position.x = newX;
					transform.position = position;
				}
			}
			if (ldirection != 1)
			{
				return;
			}
			if (!(transform.position.x > limitmin))
			{
				ldirection = 0;
			}
			else
			{
				float newX = transform.position.x - speedstep * Time.deltaTime;
				position = transform.position;
				position.x = newX;
				transform.position = position;
			}
			// Returning here keeps the X path from also moving along Z.
			return;
		}
		if (ldirection == 0)
		{
			if (!(transform.position.z < limitmax))
			{
				ldirection = 1;
			}
			else
			{
				float newZ = transform.position.z + speedstep * Time.deltaTime;
				position = transform.position;
				position.z = newZ;
				transform.position = position;
			}
		}
		if (ldirection != 1)
		{
			return;
		}
		if (!(transform.position.z > limitmin))
		{
			ldirection = 0;
			return;
		}
		float lowerZ = transform.position.z - speedstep * Time.deltaTime;
		position = transform.position;
		position.z = lowerZ;
		transform.position = position;
	}

	public virtual void OnCollisionStay(Collision col)
	{
		if (col.gameObject == oplayer)
		{
			rplayer.drag = 1f;
			rplayer.angularDrag = 2f;
			SpecialFollow.altezza = heightChange;
		}
	}

	public virtual void OnCollisionExit(Collision col)
	{
		if (col.gameObject == oplayer)
		{
			rplayer.drag = 0.05f;
			rplayer.angularDrag = 0.5f;
			SpecialFollow.altezza = 3f;
		}
	}

	public virtual void Main()
	{
	}
}
