/*
 * Keeps this object 1.0507 units above the object named Player, which is found once at start.
 */
using UnityEngine;
[System.Serializable]

public class shadowFollow : MonoBehaviour {

	private GameObject theBall;

	void Start () {	
		theBall = GameObject.Find ("Player");
	}
	
	/// <summary>
	/// LateUpdate reads the player's position after every Update has run this frame.
	/// </summary>
	void LateUpdate () {
		Vector3 pos = transform.position;
		pos.x = theBall.transform.position.x ;
		pos.y = theBall.transform.position.y + 1.0507f;
		pos.z = theBall.transform.position.z;
		transform.position = pos;
	}
}
