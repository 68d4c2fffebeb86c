/*
 * Calls LevelCompleted on any entering collider that has a RigidController; all other colliders
 * are ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class EndLevelObject : MonoBehaviour
{
	private RigidController player;

	void OnTriggerEnter (Collider col)
	{
		player = (RigidController)col.GetComponent(typeof(RigidController));
		if (!player) {
			return;
		}
		player.LevelCompleted();
	}

	void Main ()
	{
	}
}
