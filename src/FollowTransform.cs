/*
 * Keeps this object at the position of the target transform every frame; RigidController points
 * the large-device skybox at the main camera with it.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour {

	public Transform targetTransform;

	void LateUpdate () {
		transform.position = targetTransform.position;
	}
}
