/*
 * Plays the UFO's sound and starts the UFO spin when the object named Player enters this box
 * trigger.
 */
using UnityEngine;
using System;

[RequireComponent (typeof (BoxCollider))]
[AddComponentMenu("Third Person Props/SlavinaTrigger")]
[Serializable]
public class UfoTrigger : MonoBehaviour {
    public Transform UfoObj;
 
    void OnTriggerEnter(Collider col) {
        GameObject player = GameObject.Find("Player");
        if(col.gameObject == player) {
            TrigUfo script= UfoObj.GetComponent(typeof(TrigUfo)) as TrigUfo;
            // The flag is static, so this starts every TrigUfo, not only the one on UfoObj.
            TrigUfo.activated=true;
            UfoObj.audio.Play();
        }
    }
 
    /// <summary>
    /// Adds a box collider if none exists and makes the collider a trigger.
    /// </summary>
    void Reset() {
        // Ensure collider is trigger
        if(collider == null)
            gameObject.AddComponent(typeof(BoxCollider));
        collider.isTrigger = true;
    }
}
