/*
 * A sphere body that stays kinematic until SlavinaTrigger releases it. It remembers its start
 * position so ThirdPersonStatus.Die can put it back, and it shoves the player away on contact.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(SphereCollider))]
[AddComponentMenu("Third Person Props/SlavinaObject")]
[System.Serializable]
public class SlavinaObject : MonoBehaviour{
	
	public Vector3 respawnPos;

	GameObject oplayer;
	Rigidbody rplayer;
	Vector3 pushforce;

	public AudioClip impactSound;
	public AudioClip alternateSound;
	
	public void Start () {
		oplayer = GameObject.Find("Player");
		rplayer = oplayer.GetComponent(typeof(Rigidbody)) as Rigidbody;
		rigidbody.isKinematic = true;
		rigidbody.maxAngularVelocity = 20;
		// Captured before anything moves the body; Die puts it back one unit above this point.
		respawnPos = transform.position;
	}
	
	public void OnCollisionEnter(Collision col) {
		if(col.gameObject == oplayer){
			ContactPoint contact = col.contacts[0];
			pushforce = contact.normal;
			// Reversed normal times 5000: a normal of (0,0,1) pushes the player with (0,0,-5000)
			// for that one physics step.
			pushforce = - (pushforce*5000);
			rplayer.AddForce(pushforce);
			audio.PlayOneShot(alternateSound);
			audio.PlayOneShot(impactSound);
		}
	}
	
	public void OnCollisionExit(Collision col) {
	}
	
	public void Reset() {
		if(collider == null)
			gameObject.AddComponent(typeof(SphereCollider));
			
		collider.isTrigger = false;
	}	
}
