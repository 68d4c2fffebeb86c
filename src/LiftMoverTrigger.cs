/*
 * Runs the same up-and-down lift cycle as the collision version, but only while the player is
 * inside its trigger volume, at 1.5 units per second. It waits 500 frames at the top and 150 at
 * the bottom. Entering damps the player's rigidbody, sets SpecialFollow.altezza to 6 and the layer
 * to 0. Exiting restores those values, sets altezza to 3 and the layer to 10, and stops the lift
 * where it is.
 */
using System;
using UnityEngine;

[Serializable]
public class LiftMoverTrigger : MonoBehaviour
{
	private bool activated;

	private int ldirection;

	private SpecialFollow CameraMono;

	private GameObject oplayer;

	private GameObject cam;

	private Rigidbody rplayer;

	private float heightChange = 6f;

	private int stopTimer;

	public Vector3 startingpos;

	public AudioClip ClangSfx;

	public float ylimitmin;

	public float ylimitmax;

	private float speedstep = 1.5f;

	public virtual void Start()
	{
		oplayer = GameObject.Find("Player");
		rplayer = (Rigidbody)oplayer.GetComponent(typeof(Rigidbody));
		cam = GameObject.Find("Main Camera");
		CameraMono = (SpecialFollow)GetComponent(typeof(SpecialFollow));
		startingpos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}

	public virtual void Update()
	{
		float newY;
		Vector3 position;
		// While inactive, the position and stopTimer are kept, so a wait cut short by leaving
		// picks up again on re-entry.
		if (!activated)
		{
			return;
		}
		if (ldirection == 0)
		{
			if (transform.position.y < ylimitmax)
			{
				newY = transform.position.y + speedstep * Time.deltaTime;
				position = transform.position;
				position.y = newY;
				transform.position = position;
			}
			else
			{
				if (stopTimer == 0)
				{
					audio.Pause();
				}
				if (stopTimer == 1)
				{
					audio.PlayOneShot(ClangSfx);
				}
				stopTimer++;
				// Both waits count frames rather than seconds, so how long they last depends on
				// the frame rate.
				if (stopTimer > 500)
				{
					stopTimer = 0;
					audio.Play();
					ldirection = 1;
				}
			}
		}
		if (ldirection != 1)
		{
			return;
		}
		if (transform.position.y > ylimitmin)
		{
			newY = transform.position.y - speedstep * Time.deltaTime;
			position = transform.position;
			position.y = newY;
			transform.position = position;
			// Returning here keeps the bottom-wait code from running while the lift is still going
			// down.
			return;
		}
		if (stopTimer == 0)
		{
			audio.Pause();
		}
		if (stopTimer == 1)
		{
			audio.PlayOneShot(ClangSfx);
		}
		stopTimer++;
		if (stopTimer > 150)
		{
			stopTimer = 0;
			audio.Play();
			ldirection = 0;
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject == oplayer)
		{
			activated = true;
			rplayer.maxAngularVelocity = 4f;
			rplayer.drag = 1f;
			rplayer.angularDrag = 2f;
			SpecialFollow.altezza = heightChange;
			gameObject.layer = 0;
		}
	}

	public virtual void OnTriggerExit(Collider col)
	{
		if (col.gameObject == oplayer)
		{
			gameObject.layer = 10;
			rplayer.maxAngularVelocity = 17f;
			rplayer.drag = 0.05f;
			rplayer.angularDrag = 0.5f;
			SpecialFollow.altezza = 3f;
			activated = false;
		}
	}

	public virtual void Main()
	{
	}
}
