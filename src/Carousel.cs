/*
 * Spins its object about the Y axis while enabled. While the object named Player touches it, the
 * player's rigidbody becomes slower and more damped and the camera height shared through
 * SpecialFollow goes up. Leaving contact restores the faster settings.
 */
using System;
using UnityEngine;

[Serializable]
public class Carousel : MonoBehaviour
{
	public int rotationspeed = 15;
	private SpecialFollow CameraMono;
	private GameObject oplayer;
	private GameObject cam;
	private Rigidbody rplayer;
	// altezza cam
	private float heightChange = 6f;

	void Start ()
	{
		oplayer = GameObject.Find("Player");
		rplayer = (Rigidbody)oplayer.GetComponent(typeof(Rigidbody));
		CameraMono = (SpecialFollow)GetComponent(typeof(SpecialFollow));
	}

	void Update ()
	{
		// rotationspeed is in degrees per second, and scaling by Time.deltaTime keeps it
		// frame-rate independent: 15 at 60 fps turns 0.25 degrees a frame.
		transform.Rotate(0, (rotationspeed * Time.deltaTime), 0);
	}

	void OnCollisionStay (Collision col)
	{
		if (col.gameObject == oplayer) {
			rplayer.maxAngularVelocity = 5;
			rplayer.drag = 0.5f;
			rplayer.angularDrag = 1;
			SpecialFollow.altezza = heightChange;
		}
	}

	void OnCollisionExit (Collision col)
	{
		if (col.gameObject == oplayer) {
			// These values set the player's off-carousel state: camera height 3, a higher spin cap
			// and less drag.
			SpecialFollow.altezza = 3;
			rplayer.maxAngularVelocity = 17;
			rplayer.drag = 0.05f;
			rplayer.angularDrag = 0.5f;
		}
	}

	void OnBecameVisible ()
	{
		enabled = true;
	}

	void OnBecameInvisible ()
	{
		// The object named UFOsel keeps rotating even off screen; any other carousel stops
		// updating until it is seen again.
		if (transform.name != "UFOsel") {
			enabled = false;
		}
	}

	void Main ()
	{
	}
}
