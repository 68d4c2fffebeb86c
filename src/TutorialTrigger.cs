/*
 * Plays this object's sound when the object named Player enters the trigger box, and at the same
 * time sets one of the controller's static tutorial flags to 1. The inspector number picks the
 * flag. A flag already at 2 or more blocks both the sound and the write.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Tutorial/Trigger")]
[RequireComponent(typeof(BoxCollider))]
public class TutorialTrigger : MonoBehaviour {
public int typeoftrigger;

private GameObject pl;
private RigidController rc;

void Awake() {
// The lookup by name happens once; if nothing is named Player, pl stays null and no entering
// collider will ever match.
pl = GameObject.Find("Player");
}


    void OnTriggerEnter(Collider col) {
    
     if (col.gameObject == pl) {   
    
      switch (typeoftrigger) {
    case 0 :
       // A flag at 0 or 1 lets the sound play again on every entry; only 2 or higher silences it.
       if (RigidController.tutStarted <2) {
           RigidController.tutStarted =1; 
           audio.Play();
       }
        break;
    case 1 :
       if (RigidController.tutHud <2) {
           RigidController.tutHud =1; 
           audio.Play();
       }
        break;
        case 2 :
       if (RigidController.tutCurve <2) {
           RigidController.tutCurve =1; 
           audio.Play();
       }
        break;
        case 3 :
       if (RigidController.tutCheck <2) {
           RigidController.tutCheck =1; 
           audio.Play();
       }
        break;
        case 4 :
       if (RigidController.tutDanger <2) {
           RigidController.tutDanger =1; 
           audio.Play();
       }
        break;
        case 5 :
       if (RigidController.tutSlope <2) {
           RigidController.tutSlope =1; 
           audio.Play();
       }
        break;
        case 6 :
       if (RigidController.tutTimeBonus <2) {
           RigidController.tutTimeBonus =1; 
           audio.Play();
       }
        break;
        case 7 :
       if (RigidController.tutHole <2) {
           RigidController.tutHole =1; 
           audio.Play();
       }
        break;
        
        // Case 8 uses the same flag as case 2, so the two kinds of trigger share one state.
        case 8 :
       if (RigidController.tutCurve <2) {
           RigidController.tutCurve =1; 
           audio.Play();
       }
        break;
   }
   }
    }
    
    /// <summary>
    /// Also runs when Reset is chosen in the editor; isTrigger is forced on even for a collider
    /// that was already there.
    /// </summary>
    void Reset () {
		// auto-add a trigger collider when script is attached
		if (collider == null)
			gameObject.AddComponent<BoxCollider>();
		collider.isTrigger = true;
	}
}
