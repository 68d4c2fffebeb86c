/*
 * Counts open collisions and sets the static grounded flag when the first contact begins; the flag
 * is cleared only once every contact has ended.
 */
using UnityEngine;

[System.Serializable]
public class playermenu : MonoBehaviour {
	
	private int state;
	public static bool grounded;
		
	void OnCollisionEnter(Collision collision) {
		state++;
		if (state > 0 && state == 1) { 
			grounded = true;
		}
	}

	void OnCollisionExit () {
		state--;
		
		// Example: two contacts raise state to 2; one exit leaves 1 and the player is still
		// grounded; the second exit gives 0 and clears the flag.
		if (state < 1 ) {
			grounded = false;
			state = 0;
		}
		
	}
}
