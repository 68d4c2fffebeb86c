/*
 * Turns this object at 15 degrees per second the negative way about y. While the Player touches
 * it, the player's rigidbody gets heavy drag and a spin limit of 1.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Goodies/Rotator e")]
public class e : MonoBehaviour {
void Update () {
	transform.Rotate(0, -15 * Time.deltaTime, 0);
}

void OnCollisionStay(Collision col) {
		GameObject thetarget = GameObject.Find("Player");
		Rigidbody tar = thetarget.GetComponent<Rigidbody>();
		Collider tarcol = thetarget.GetComponent<Collider>();
		RigidController ctar = thetarget.GetComponent<RigidController>();

		if (col.collider == tarcol ) {
			tar.drag = 1f;
			tar.angularDrag = 2f;
			tar.maxAngularVelocity = 1f;
		}
}


/// <summary>
/// Restores drag 0.05, angular drag 0.5 and spin limit 17 whenever any collider stops touching,
/// without checking which one.
/// </summary>
void OnCollisionExit(Collision col) {
		GameObject thetarget = GameObject.Find("Player");
		Rigidbody tar = thetarget.GetComponent<Rigidbody>();
		Collider tarcol = thetarget.GetComponent<Collider>();
		
			tar.drag = 0.05f;
			tar.angularDrag = 0.5f;
			tar.maxAngularVelocity = 17;
}



/// <summary>
/// Update runs only while some camera sees the renderer, so the rotation pauses off screen.
/// </summary>
void OnBecameVisible() {
	enabled = true;
}

void OnBecameInvisible() {
	enabled = false;
}
}
