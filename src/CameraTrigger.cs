/*
 * Changes the camera follow settings while the Player object is inside this object's trigger box.
 * Entering writes the shared static SpecialFollow.altezza and SpecialFollow.distanza, and leaving
 * writes back 3 and 0.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(BoxCollider))]
[AddComponentMenu("Camera-Control/CameraTrigger")]
public class CameraTrigger : MonoBehaviour
{
	private SpecialFollow CameraMono;

	private GameObject pl;

	private GameObject cam;

	public float heightChange;

	public float distanceChange;

	public CameraTrigger()
	{
		heightChange = 7.0f;
	}

	public virtual void Start()
	{
		pl = GameObject.Find("Player");
		cam = GameObject.Find("Main Camera");
		CameraMono = (SpecialFollow)GetComponent(typeof(SpecialFollow));
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// The player is matched by reference to the object named "Player" that Start found, so any
		// other collider is ignored.
		if (col.gameObject == pl)
		{
			// The stored value is one less than heightChange, so the default of 7 writes 6.
			SpecialFollow.altezza = heightChange - 1.0f;
			SpecialFollow.distanza = distanceChange;
		}
	}

	public virtual void OnTriggerExit(Collider col)
	{
		if (col.gameObject == pl)
		{
			SpecialFollow.altezza = 3;
			SpecialFollow.distanza = 0;
		}
	}

	public virtual void Reset()
	{
		// Ensures a collider exists and is a trigger, so that contacts arrive as OnTriggerEnter
		// and OnTriggerExit events.
		if (collider == null)
			gameObject.AddComponent(typeof(BoxCollider));
		collider.isTrigger = true;
	}

	public virtual void Main()
	{}
}
