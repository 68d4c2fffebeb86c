/*
 * Plays the attached sound whenever any collider carrying a RigidController enters the trigger
 * box; leaving the box does nothing.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Third Person Props/WhooArea")]
[RequireComponent(typeof(BoxCollider))]
public class WhooArea : MonoBehaviour {
    void OnTriggerEnter(Collider col) {
    
       RigidController tar = col.GetComponent<RigidController>();
       
        if ( tar != null )
 {
        // The sound is optional: with no AudioSource, the entry is ignored.
        if (audio ) 
                audio.Play();
            			}
    }
    
    void OnTriggerExit(Collider col) {
            
    }
    
    
    void Reset () {
		// auto-add a trigger collider when script is attached
		if (collider == null)
			gameObject.AddComponent<BoxCollider>();
		collider.isTrigger = true;
	}
}
