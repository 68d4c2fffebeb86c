/*
 * Moves its object along a falling arc after Bounce sets a start point and velocity. Each frame
 * gravity lowers velocity.y and a raycast checks the step; a hit in collisionMask disables the
 * component. Otherwise the tracked position advances and the object is placed 0.75 units above it.
 */
using System;
using UnityEngine;

[Serializable]
public class DroppableMover : MonoBehaviour
{
	public float gravity = 10;
	public LayerMask collisionMask;
	private Vector3 velocity = Vector3.zero;
	private Vector3 position;

	public virtual void Bounce (Vector3 force)
	{
		position = transform.position;
		velocity = force;
	}

	void Update ()
	{
		velocity.y = velocity.y - gravity * Time.deltaTime;
		Vector3 movement = velocity * Time.deltaTime;
		float distance = movement.magnitude;
		if (Physics.Raycast(position, movement, distance, collisionMask)) {
			enabled = false;
		} else {
			position += movement;
			transform.position = new Vector3(position.x, position.y + 0.75f, position.z);
		}
	}

	void Main ()
	{
	}
}
