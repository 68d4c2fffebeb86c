/*
 * Spins this object around its vertical axis once a shared flag is set by any collision with it or
 * by an outside trigger. Visibility turns its updates on and off.
 */
using System;
using UnityEngine;

[Serializable]
public class TrigUfo : MonoBehaviour {
    /// <summary>
    /// Static, so setting it starts every TrigUfo spinning at once.
    /// </summary>
    public static bool activated;
    public int rotationspeed = 15;
    SpecialFollow CameraMono;
    GameObject oplayer;
    GameObject cam;
    Rigidbody rplayer;
    float heightChange = 6.0f;

    void Start () {   }

    void Update () {
       if (activated)
       transform.Rotate(0, rotationspeed * Time.deltaTime, 0);
    }

    void OnCollisionEnter(Collision col) {
		activated = true;
     }

    void OnCollisionExit(Collision col) {
      
     }

    void OnBecameVisible() {
      enabled = true;
   }
 
   void OnBecameInvisible() {
    if(transform.name != "UFOsel")  // the selection UFO keeps running while invisible
      enabled = false;
   }
  
}
