/*
 * Raises the parent lift mover's speed while the player is within one unit, and plays a sound when
 * the player's collider hits this object.
 */
using System;
using UnityEngine;

[Serializable]
public class metroSponda : MonoBehaviour {

	GameObject oplayer;
	Collider cplayer;
	LiftMoverZXtrigger metrop;

 
   void Start () {
   oplayer = GameObject.Find("Player");
   cplayer = oplayer.GetComponent(typeof(Collider)) as Collider;

   Transform button = transform.parent;
   metrop = button.GetComponent(typeof(LiftMoverZXtrigger)) as LiftMoverZXtrigger; //accedi allo script del metro
   }
 
   void Update () {
     float dist = Vector3.Distance(oplayer.transform.position, transform.position);
	 if (dist < 1) {
	 // At distance 0.4 this gives 16. The speed runs from 20 at contact down to 10, and keeps its
	 // last value after the player moves away.
	 metrop.speedstep = 10.0f+((1-dist)*10);}
   }
 
   void OnCollisionEnter (Collision col) {
	  RigidController fallend = oplayer.GetComponent(typeof(RigidController)) as RigidController;
	  if(col.collider == cplayer){
      audio.Play ();
	   }
   }
   void OnCollisionExit (Collision col) {
      
   }
}
