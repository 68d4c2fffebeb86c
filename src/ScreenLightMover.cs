/*
 * Sweeps the object back and forth along world x between about -25 and 25, at 5 units per second.
 */
using UnityEngine;

[System.Serializable]
public class ScreenLightMover : MonoBehaviour {
	
	/// <summary>
	/// 0 means moving toward +x and 1 means moving toward -x; the value flips in the same frame a
	/// bound is passed.
	/// </summary>
	int ldirection;
	
	public void Update () {
		if(transform.position.x < 25 && ldirection==0){
			Vector3 pos = transform.position;
			pos.x = transform.position.x + 5*Time.deltaTime;
			transform.position = pos;
		}else{
			ldirection = 1;
		}
		
		if(transform.position.x > -25 && ldirection==1){
			Vector3 pos = transform.position;
			pos.x = transform.position.x - 5*Time.deltaTime;
			transform.position = pos;
		}else{
			ldirection = 0;
		}
	}
}
