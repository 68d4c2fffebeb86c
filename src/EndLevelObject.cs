using System;
using UnityEngine;

[Serializable]
public class EndLevelObject : MonoBehaviour
{
	private RigidController playerLinka;

	void OnTriggerEnter (Collider col)
	{
		playerLinka = (RigidController)col.GetComponent(typeof(RigidController));
		if (!playerLinka) {
			return;
		}
		playerLinka.LevelCompleted();
	}

	void Main ()
	{
	}
}
