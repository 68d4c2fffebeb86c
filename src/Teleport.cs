using System;
using UnityEngine;

[Serializable]
public class Teleport : MonoBehaviour {

   public Transform destination;
   int degreesTime = 10;
   GameObject MainCam;

   GameObject oplayer;
   Rigidbody rplayer;
   float heightChange = 7.0f;
   float speedstep = 0.5f;
   int spawnDelay = 100; 
 
   void Start () {
      oplayer = GameObject.Find("Player");
      rplayer = oplayer.GetComponent(typeof(Rigidbody)) as Rigidbody;
	  MainCam = GameObject.Find("Main Camera");
   }
 
   void Update () {
	
      if (spawnDelay==100)
         transform.Rotate(0, degreesTime * Time.deltaTime, 0);
      else
         transform.Rotate(0, ((100-spawnDelay)*degreesTime) * Time.deltaTime, 0);
   }
 
   void OnTriggerStay (Collider col) {
      if(col == oplayer.collider) {
	    Vector3 destinationOp = destination.position; // retrieve the position of where to teleport
		// setting gravity and velocity
		if (spawnDelay == 100){
		rplayer.velocity = Vector3.zero; 
        rplayer.angularVelocity = Vector3.zero;
		rplayer.useGravity = false;
		audio.Play(); // play teleport sfx
		}
		if (spawnDelay == 0){ 
		rplayer.isKinematic = true;
		audio.Play();// play teleport sfx 
		}
		// teleport countdown
		if (spawnDelay > 0) { // object position before beam the player up
			MainCam.transform.position = oplayer.transform.position+(Vector3.up*5);
			float temp = MainCam.transform.position.x+1.5f;
			Vector3 camPos = MainCam.transform.position;
			camPos.x = temp;
			MainCam.transform.position = camPos;
            
			 rplayer.velocity = Vector3.zero;          
			 rplayer.angularVelocity = Vector3.zero;
	         spawnDelay--;
		}
		else {
		    // teleport execution
		    rplayer.isKinematic = true;
			oplayer.transform.position = destinationOp+Vector3.up; // teleport the player to the other side
			MainCam.transform.position = destinationOp+(Vector3.up*3.5f);
			spawnDelay = 100; // reset timer for next use
		    rplayer.isKinematic = false;
			oplayer.rigidbody.useGravity = true;
		}
      }
   }
    void OnBecameVisible() {
      enabled = true;
   }
   void OnBecameInvisible() {
      enabled = false;
   }
   

}
