/*
 * Slides the platform along X (movaxis 0) or along Z (any other value) while the player touches
 * it, following the player's direction in RigidController.dir scaled by speedstep per second.
 * Inside the range from limitmin to limitmax the platform tracks the player. Once outside, it is
 * nudged back by a fixed 0.05 per frame until it is in range again. Collision enter sets activated
 * and collision exit clears it, leaving the platform where it stopped.
 */
using System;
using UnityEngine;

[Serializable]
public class LiftMoverZXtrigger : MonoBehaviour
{
	private bool activated;

	public int movaxis;

	public Vector3 startingpos;

	private SpecialFollow CameraMono;

	private GameObject oplayer;

	private RigidController ocplayer;

	private GameObject cam;

	private Rigidbody rplayer;

	private float heightChange = 5f;

	public float limitmin;

	public float limitmax;

	public float speedstep = 10f;

	public virtual void Start()
	{
		oplayer = GameObject.Find("Player");
		ocplayer = (RigidController)oplayer.GetComponent(typeof(RigidController));
		rplayer = (Rigidbody)oplayer.GetComponent(typeof(Rigidbody));
		cam = GameObject.Find("Main Camera");
		CameraMono = (SpecialFollow)GetComponent(typeof(SpecialFollow));
		startingpos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}

	public virtual void Awake()
	{
	}

	public virtual void Update()
	{
		Vector3 position;
		if (!activated)
		{
			return;
		}
		if (movaxis == 0)
		{
			// Both bounds are inclusive; one large step can carry the platform past a limit, and
			// the else branch then walks it back.
			if (transform.position.x >= limitmin && transform.position.x <= limitmax)
			{
				// The sign of dir.x sets the direction; with dir.x at 0.5 and speedstep at 10, the
				// platform moves 5 units per second.
				float newX = transform.position.x + RigidController.dir.x * speedstep * Time.deltaTime;
				position = transform.position;
				position.x = newX;
				transform.position = position;
			}
			else
			{
				if (!(transform.position.x >= limitmin))
				{
					// This nudge is per frame and is not scaled by deltaTime; for example, x at
					// limitmin minus 0.12 takes three frames to get back in range.
					float newX = transform.position.x + 0.05f;
					position = transform.position;
					position.x = newX;
					transform.position = position;
				}
				if (!(transform.position.x <= limitmax))
				{
					float newX = transform.position.x - 0.05f;
					position = transform.position;
					position.x = newX;
					transform.position = position;
				}
			}
			return;
		}
		if (transform.position.z >= limitmin && transform.position.z <= limitmax)
		{
			float newZ = transform.position.z + RigidController.dir.z * speedstep * Time.deltaTime;
			position = transform.position;
			position.z = newZ;
			transform.position = position;
			return;
		}
		if (!(transform.position.z >= limitmin))
		{
			float raisedZ = transform.position.z + 0.05f;
			position = transform.position;
			position.z = raisedZ;
			transform.position = position;
		}
		if (!(transform.position.z <= limitmax))
		{
			float loweredZ = transform.position.z - 0.05f;
			position = transform.position;
			position.z = loweredZ;
			transform.position = position;
		}
	}

	public virtual void OnCollisionEnter(Collision col)
	{
		if (col.gameObject == oplayer)
		{
			activated = true;
		}
	}

	public virtual void OnCollisionExit(Collision col)
	{
		if (col.gameObject == oplayer)
		{
			activated = false;
		}
	}

	public virtual void Main()
	{
	}
}
