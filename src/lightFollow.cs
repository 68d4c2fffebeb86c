/*
 * Each frame, moves this object to sit 2.237 units above the ball assigned in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class lightFollow : MonoBehaviour {
	
	public Transform theBall;
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		pos.x = theBall.position.x ;
		pos.y = theBall.position.y + 2.237f;
		pos.z = theBall.position.z;
		transform.position = pos;
	}
}
