/*
 * Drives the clip Take 001 by hand: each physics step advances its time by one twenty-fourth of a
 * second, and the clip restarts once it has passed 8.5 seconds.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Traffic Anim Manager")]
public class trafficAnimMan : MonoBehaviour {

private float click;
private float oldtime;

void Awake () {
	oldtime = Time.deltaTime;
	animation.Play();
	animation["Take 001"].blendMode = AnimationBlendMode.Blend;
	Debug.Log("animlen:"+animation["Take 001"].length);
	
}

void FixedUpdate () {
	
	click += 0.041666668f; //this means 1/24
	if(!(animation["Take 001"].time <= 8.5f) ) {
		click = 0;
	}
	animation["Take 001"].time = click;
}
}
