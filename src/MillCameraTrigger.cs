/*
 * While the player is inside the trigger, sets the shared SpecialFollow camera height and distance
 * to this component's values. On exit it resets them to 2 and 0.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/CameraTrigger")]
[RequireComponent(typeof(BoxCollider))]
public class MillCameraTrigger : MonoBehaviour
{
	private SpecialFollow CameraMono;

	private GameObject pl;

	private GameObject cam;

	public float heightChange = 3f;

	public float distanceChange = 5f;

	public virtual void Awake()
	{
		pl = GameObject.Find("Player");
		cam = GameObject.Find("Main Camera");
		CameraMono = (SpecialFollow)GetComponent(typeof(SpecialFollow));
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject == pl)
		{
			SpecialFollow.altezza = heightChange;
			SpecialFollow.distanza = distanceChange;
		}
	}

	public virtual void OnTriggerExit(Collider col)
	{
		if (col.gameObject == pl)
		{
			SpecialFollow.altezza = 2f;
			SpecialFollow.distanza = 0f;
		}
	}

	/// <summary>
	/// Reset is an editor callback: it adds a BoxCollider if none exists and makes the collider a
	/// trigger, so OnTriggerEnter and OnTriggerExit can fire.
	/// </summary>
	public virtual void Reset()
	{
		if (collider == null)
		{
			gameObject.AddComponent(typeof(BoxCollider));
		}
		collider.isTrigger = true;
	}

	public virtual void Main()
	{
	}
}
