/*
 * Spins the object about its Y axis at rotationspeed degrees per second. While the player touches
 * it, the player's rigidbody gets a lower spin cap and more drag and SpecialFollow.altezza is set
 * to 6; on exit the defaults come back. Becoming visible or invisible to a camera switches both
 * the child particle emitter and this component on or off.
 */
using System;
using UnityEngine;

[Serializable]
public class RollingHammer : MonoBehaviour
{
	public int rotationspeed = 15;

	private SpecialFollow CameraMono;

	private GameObject oplayer;

	private GameObject cam;

	private Rigidbody rplayer;

	private float heightChange = 6f;

	public virtual void Start()
	{
		oplayer = GameObject.Find("Player");
		rplayer = (Rigidbody)oplayer.GetComponent(typeof(Rigidbody));
		CameraMono = (SpecialFollow)GetComponent(typeof(SpecialFollow));
	}

	public virtual void Update()
	{
		transform.Rotate(0f, rotationspeed * Time.deltaTime, 0f);
	}

	public virtual void OnCollisionStay(Collision col)
	{
		if (col.gameObject == oplayer)
		{
			rplayer.maxAngularVelocity = 5f;
			rplayer.drag = 0.5f;
			rplayer.angularDrag = 1f;
			SpecialFollow.altezza = heightChange;
		}
	}

	public virtual void OnCollisionExit(Collision col)
	{
		if (col.gameObject == oplayer)
		{
			rplayer.maxAngularVelocity = 17f;
			rplayer.drag = 0.05f;
			rplayer.angularDrag = 0.5f;
			SpecialFollow.altezza = 3f;
		}
	}

	public virtual void OnBecameVisible()
	{
		base.enabled = true;
		ParticleEmitter particleEmitter = (ParticleEmitter)transform.GetComponentInChildren(typeof(ParticleEmitter));
		particleEmitter.emit = true;
	}

	public virtual void OnBecameInvisible()
	{
		ParticleEmitter particleEmitter = (ParticleEmitter)transform.GetComponentInChildren(typeof(ParticleEmitter));
		particleEmitter.emit = false;
		// Disabling the component stops the rotation while the object is offscreen;
		// OnBecameVisible turns it back on.
		base.enabled = false;
	}

	public virtual void Main()
	{
	}
}
