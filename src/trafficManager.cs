/*
 * Spawns four cars from the CarBlue resource and loops them along one axis relative to this
 * object, chosen by trafficDirection. Awake gives each car a lane, a facing, a starting end and a
 * speed. Each physics step then moves every car toward its far limit. When a car passes that
 * limit, it is put back at the other end with a new random speed and usually a different texture
 * offset. The per-car arrays, indexed by car, are the only state the two methods share.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Traffic Manager")]
public class trafficManager : MonoBehaviour {

private GameObject [] acar;

/// <summary>
/// Direction 0 decreases the coordinate toward xlimitmin; direction 1 increases it toward
/// xlimitmax.
/// </summary>
private int [] ldirection; // 0 = left, 1 = right
private float [] speedstep;
/// <summary>
/// Limits are offsets from this object's position along the travel axis, not world coordinates.
/// </summary>
private int [] xlimitmin;
private int [] xlimitmax;

private float basespeed = 5.0f;

public int themin;
public int thexmax = 27;
/// <summary>
/// Any value other than "z" makes the cars travel along x.
/// </summary>
public string trafficDirection = "z";

private float click;
private float oldtime;
private float thetime;

void Awake () {

	acar = new GameObject[8];
	ldirection = new int[8];
	speedstep = new float[8];
	xlimitmin = new int[8];
	xlimitmax = new int[8];
	
	for (int i = 0; i < 4; i++) {
		acar[i] = (GameObject)Instantiate(Resources.Load("CarBlue"));
		// The jitter is under 0.5 and the int cast truncates toward zero: themin 0 stays 0, themin
		// 3 gives 2 unless the random value is exactly 0, and thexmax 27 stays 27.
		xlimitmin[i] = (int)(themin - Random.value*0.5f);
		xlimitmax[i] = (int)(thexmax + Random.value*0.5f);
		// Starting speeds are 5, 7, 9 and 11 units per second for cars 0 to 3.
		speedstep[i] = this.basespeed + i * 2;
		Quaternion target;
		Vector3 pos;
		
		if(this.trafficDirection == "z") {
			if(i < 2) {
                target = Quaternion.Euler( 0, 90, 0 );
                acar[i].transform.rotation = target;
				ldirection[i] = 0;
				pos = acar[i].transform.position;
				// Each car starts exactly on the limit its direction tests for, so the first
				// FixedUpdate wraps it to the opposite end and gives it a random speed.
				pos.z =  this.transform.position.z + (xlimitmin[i]) ;
				// Lane offsets across the road are -1.8, -0.6, 0.6 and 1.8 for cars 0 to 3.
				pos.x =  this.transform.position.x - 1.8f + (i * 1.2f) ;
				acar[i].transform.position = pos;
			} else {
                target = Quaternion.Euler( 0, 270, 0 );
                acar[i].transform.rotation = target;
				ldirection[i] = 1;
				pos = acar[i].transform.position;
				pos.z =  this.transform.position.z + (xlimitmax[i]) ;
				pos.x =  this.transform.position.x - 1.8f + (i * 1.2f) ;
				acar[i].transform.position = pos;
			}	
		} else {
			if(i < 2) {
                target = Quaternion.Euler( 0, 180, 0 );
                acar[i].transform.rotation = target;
				ldirection[i] = 0;
				pos = acar[i].transform.position;
				pos.x =  this.transform.position.x + (xlimitmin[i]) ;
				pos.z =  this.transform.position.z - 1.8f + (i * 1.2f) ;
				acar[i].transform.position = pos;
			} else {
                target = Quaternion.Euler( 0, 0, 0 );
                acar[i].transform.rotation = target;
				ldirection[i] = 1;
				pos = acar[i].transform.position;
				pos.x =  this.transform.position.x + (xlimitmax[i]) ;
				pos.z =  this.transform.position.z - 1.8f + (i * 1.2f) ;
				acar[i].transform.position = pos;
			}		
		}
		pos = acar[i].transform.position;
		// Every car rides 0.25 above this object's height, whichever axis it travels along.
		pos.y =  this.transform.position.y + 0.25f;
		acar[i].transform.position = pos;

	}
}

void FixedUpdate ()  {
	int a=1;
	// Four texture offsets, chosen at random when a car respawns; backscale 1 leaves the texture
	// unscaled, so only the shift changes.
	Vector2 back = new Vector2(0,0);
	Vector2 back01 = new Vector2(0.5f,0.5f);
	Vector2 back02 = new Vector2(0.5f,0);
	Vector2 back03 = new Vector2(0,0.5f);
	Vector2 backscale = new Vector2(1f,1f); 

	for (int i = 0; i < 4; i++) {
		Vector3 pos = acar[i].transform.position;
		if(ldirection [i] == 0) { //left
			if(this.trafficDirection == "z") {
				// Once the car reaches or passes the low limit, it jumps to the high limit and
				// does not move this step.
				if(acar[i].transform.position.z <= this.transform.position.z + xlimitmin[i]) {
			 		pos.z = this.transform.position.z + xlimitmax[i];
			 		acar[i].transform.position = pos;
					// The new speed is 5 plus up to 8, so between 5 and 13 units per second.
					speedstep[i] = this.basespeed + Random.value * 8;
					// a is usually 0 to 4; a 0 matches no case and keeps the previous offset.
					a=(int)(Random.value * 5);
					switch(a) {
						case 1 : 
							// renderer.material gives each car its own material instance, so one
							// car's offset does not change the others.
							acar[i].renderer.material.SetTextureOffset ("_MainTex", back);
							acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
							break;
						case 2 : 
							acar[i].renderer.material.SetTextureOffset ("_MainTex", back01);
							acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
							break;
						case 3 : 
							acar[i].renderer.material.SetTextureOffset ("_MainTex", back02);
							acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
							break;
						case 4 : 
							acar[i].renderer.material.SetTextureOffset ("_MainTex", back03);
							acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
							break;
					}
				} else {
				// In FixedUpdate, deltaTime is the fixed step, so at speed 7 and a 0.02 s step a
				// car moves 0.14 units.
				pos.z -= speedstep[i] * Time.deltaTime;
				acar[i].transform.position = pos;
				}
			} else {
				if(acar[i].transform.position.x <= this.transform.position.x + xlimitmin[i]) {
			 		pos.x = this.transform.position.x + xlimitmax[i];
			 		acar[i].transform.position = pos;
					speedstep[i] = this.basespeed + Random.value * 8;
					a=(int)(Random.value * 5);
					switch(a) {
					case 1 : 
						acar[i].renderer.material.SetTextureOffset ("_MainTex", back);
						acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
						break;
					case 2 : 
						acar[i].renderer.material.SetTextureOffset ("_MainTex", back01);
						acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
						break;
					case 3 : 
						acar[i].renderer.material.SetTextureOffset ("_MainTex", back02);
						acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
						break;
					case 4 : 
						acar[i].renderer.material.SetTextureOffset ("_MainTex", back03);
						acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
						break;
					}
				} else {
					pos.x -= speedstep[i] * Time.deltaTime;
					acar[i].transform.position = pos;
				}
			
			}
		} else {
			if(this.trafficDirection == "z") {
				// Direction 1 mirrors the branch above: reaching the high limit sends the car back
				// to the low limit.
				if(acar[i].transform.position.z >= this.transform.position.z + xlimitmax[i]) {
					pos.z = this.transform.position.z + xlimitmin[i];
					acar[i].transform.position = pos;
					speedstep[i] = this.basespeed + Random.value * 8;
					a=(int)(Random.value * 5);
					switch(a) {
						case 1 : 
							acar[i].renderer.material.SetTextureOffset ("_MainTex", back);
							acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
							break;
						case 2 : 
							acar[i].renderer.material.SetTextureOffset ("_MainTex", back01);
							acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
							break;
						case 3 : 
							acar[i].renderer.material.SetTextureOffset ("_MainTex", back02);
							acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
							break;
						case 4 : 
							acar[i].renderer.material.SetTextureOffset ("_MainTex", back03);
							acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
							break;
					}
				} else {
					pos.z += speedstep[i] * Time.deltaTime;
					acar[i].transform.position = pos;
				}
			} else {
				if(acar[i].transform.position.x >= this.transform.position.x + xlimitmax[i]) {
					pos.x = this.transform.position.x + xlimitmin[i];
					acar[i].transform.position = pos;
					// On this axis the respawn speed also adds twice the car index, so car 3 gets
					// 11 to 19.
					speedstep[i] = this.basespeed + i * 2 + (Random.value * 8);
					a=(int)(Random.value * 5);
					switch(a) {
					case 1 : 
						acar[i].renderer.material.SetTextureOffset ("_MainTex", back);
						acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
						break;
					case 2 : 
						acar[i].renderer.material.SetTextureOffset ("_MainTex", back01);
						acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
						break;
					case 3 : 
						acar[i].renderer.material.SetTextureOffset ("_MainTex", back02);
						acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
						break;
					case 4 : 
						acar[i].renderer.material.SetTextureOffset ("_MainTex", back03);
						acar[i].renderer.material.SetTextureScale ("_MainTex", backscale);	
						break;
					}
				} else {
					pos.x += speedstep[i] * Time.deltaTime;
					acar[i].transform.position = pos;
				}
			
			}
		
		}
		
	}
}
}
