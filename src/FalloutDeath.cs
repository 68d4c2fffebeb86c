/*
 * Calls FalloutDeath on any collider entering the trigger that carries ThirdPersonStatus. In the
 * editor, Reset adds a BoxCollider if none exists and marks it as a trigger.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Third Person Props/Fallout Death")]
public class FalloutDeath : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		ThirdPersonStatus stats = (ThirdPersonStatus)other.GetComponent(typeof(ThirdPersonStatus));
		if (stats) {
			stats.FalloutDeath();
		}
	}

	void Reset ()
	{
		if (collider == null) {
			gameObject.AddComponent(typeof(BoxCollider));
		}
		collider.isTrigger = true;
	}

	void Main ()
	{
	}
}
