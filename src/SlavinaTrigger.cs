/*
 * Box trigger that releases the linked SlavinaObject the first time the player enters, gives it a
 * small upward push and starts both audio sources.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
[AddComponentMenu("Third Person Props/SlavinaTrigger")]
[System.Serializable]
public class SlavinaTrigger : MonoBehaviour {
	
	public Transform SlavinaObj;
	
	public void OnTriggerEnter(Collider col) {
		GameObject oplayer = GameObject.Find("Player");
		
		if(col.gameObject == oplayer){
			// Once the body is released this does nothing, until ThirdPersonStatus.Die makes it
			// kinematic again.
			if(SlavinaObj.rigidbody.isKinematic){
				SlavinaObj.rigidbody.isKinematic = false;
				SlavinaObj.rigidbody.AddForce(0, 10, 0);
				audio.Play();
				SlavinaObj.audio.Play();
			}
		}
	}

	public void Reset() {
		if(collider == null)
			gameObject.AddComponent(typeof(BoxCollider));
			
		collider.isTrigger = true;
	}	
}
