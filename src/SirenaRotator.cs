/*
 * While the linked body is non-kinematic, each frame this object sits 0.33 units above it and
 * spins 500 degrees per second around y.
 */
using UnityEngine;

[System.Serializable]
public class SirenaRotator : MonoBehaviour {
	
	public Transform thePula;
	
	public void Update () {
		if(!thePula.rigidbody.isKinematic){
			Vector3 pos = transform.position;
			pos.x = thePula.position.x;
			pos.y = thePula.position.y + 0.33f;
			pos.z = thePula.position.z;
			transform.position = pos;
			transform.Rotate(0, 500 * Time.deltaTime, 0);
		}
	}
}
