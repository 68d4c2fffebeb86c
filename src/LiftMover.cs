/*
 * Moves the object up and down between ylimitmin and ylimitmax at speedstep units per second,
 * waiting about 150 frames at each end while the loop audio pauses and a clang plays. While the
 * player touches it, the player's rigidbody gets a lower spin cap and more drag,
 * SpecialFollow.altezza is set to 7 and the layer to 0. On exit the player values are restored,
 * altezza is set to 3 and the layer to 10.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(BoxCollider))]
public class LiftMover : MonoBehaviour
{
	/// <summary>
	/// 0 moves up and 1 moves down; when the up branch flips this to 1, the down branch runs in the
	/// same frame.
	/// </summary>
	private int ldirection;

	private SpecialFollow CameraMono;

	private GameObject oplayer;

	private GameObject cam;

	private Rigidbody rplayer;

	private float heightChange = 7f;

	/// <summary>
	/// Counts frames spent at an end: 0 pauses the loop audio, 1 plays the clang, and past 150 the
	/// loop resumes and the direction flips.
	/// </summary>
	private int stopTimer;

	public AudioClip ClangSfx;

	public float ylimitmin;

	public float ylimitmax;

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
		float newY;
		Vector3 position;
		if (ldirection == 0)
		{
			// Position is not clamped, so the lift can pass ylimitmax by up to one frame's step
			// before it stops.
			if (!(transform.position.y < ylimitmax))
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
				if (stopTimer > 150)
				{
					stopTimer = 0;
					audio.Play();
					ldirection = 1;
				}
			}
			else
			{
				newY = transform.position.y + speedstep * Time.deltaTime;
				position = transform.position;
				position.y = newY;
				transform.position = position;
			}
		}
		if (ldirection != 1)
		{
			return;
		}
		if (!(transform.position.y > ylimitmin))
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
			if (stopTimer > 150)
			{
				stopTimer = 0;
				audio.Play();
				ldirection = 0;
			}
		}
		else
		{
			newY = transform.position.y - speedstep * Time.deltaTime;
			position = transform.position;
			position.y = newY;
			transform.position = position;
		}
	}

	public virtual void OnCollisionStay(Collision col)
	{
		if (col.gameObject == oplayer)
		{
			rplayer.maxAngularVelocity = 4f;
			rplayer.drag = 1f;
			rplayer.angularDrag = 2f;
			SpecialFollow.altezza = heightChange;
			gameObject.layer = 0;
		}
	}

	public virtual void OnCollisionExit(Collision col)
	{
		if (col.gameObject == oplayer)
		{
			gameObject.layer = 10;
			rplayer.maxAngularVelocity = 17f;
			rplayer.drag = 0.05f;
			rplayer.angularDrag = 0.5f;
			SpecialFollow.altezza = 3f;
		}
	}

	public virtual void Main()
	{
	}
}
