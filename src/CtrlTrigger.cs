/*
 * Works like the camera trigger and also flips the static RigidController.InvertControls flag.
 * While the Player object is inside the box, the camera values are changed and controls are
 * inverted. Leaving restores camera values 3 and 0 and clears the flag.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(BoxCollider))]
[AddComponentMenu("Camera-Control/CameraTrigger")]
public class CtrlTrigger : MonoBehaviour
{
	private SpecialFollow CameraMono;

	private GameObject pl;

	private RigidController rc;

	private GameObject cam;

	public float heightChange;

	public float distanceChange;

	public CtrlTrigger()
	{
		heightChange = 7.0f;
	}

	public virtual void Start()
	{
		pl = GameObject.Find("Player");
		rc = (RigidController)GetComponent(typeof(RigidController));
		cam = GameObject.Find("Main Camera");
		CameraMono = (SpecialFollow)GetComponent(typeof(SpecialFollow));
		// The flag is static and survives scene loads, so Start clears it to begin each scene with
		// normal controls.
		RigidController.InvertControls = false;
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject == pl)
		{
			// One less than heightChange, so the default of 7 gives 6, the same rule as the camera
			// trigger.
			SpecialFollow.altezza = heightChange - 1.0f;
			SpecialFollow.distanza = distanceChange;
			RigidController.InvertControls = true;
		}
	}

	public virtual void OnTriggerExit(Collider col)
	{
		if (col.gameObject == pl)
		{
			SpecialFollow.altezza = 3;
			SpecialFollow.distanza = 0;
			// Cleared on exit, so controls stay inverted only while the player is inside this box.
			RigidController.InvertControls = false;
		}
	}

	public virtual void Reset()
	{
		if (collider == null)
			gameObject.AddComponent(typeof(BoxCollider));
		// Forces trigger mode so the enter and exit callbacks fire.
		collider.isTrigger = true;
	}

	public virtual void Main()
	{}
}
