/*
 * The ring of a spawn point: SpawnRing puts a copy of the ring set in the inspector at this
 * point's position, when the ball spawns or respawns here.
 */
using UnityEngine;

[System.Serializable]
public class SingleRing : MonoBehaviour {
	
	public GameObject ring;
	
	public void SpawnRing(){
		Instantiate(ring, transform.position, transform.rotation);
	}
}
