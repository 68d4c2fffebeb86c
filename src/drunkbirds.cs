/*
 * Keeps a flipbook sprite centred half a unit above the player, cycles a 2 by 2 sheet on the
 * shared material, and spins the sprite about the vertical axis.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Third Person Props/Birds")]
public class drunkbirds : MonoBehaviour {

	public int uvAnimationTileX = 2;
	public int uvAnimationTileY = 2;  
	public float framesPerSecond = 4.0f; 
	
	private int cycles = 500;


	
    private GameObject pl;
    void Awake() {
    pl = GameObject.Find("Player");
    }
	

	
	void Update () {
		int index;
		// The frame comes from global time: at 4 fps and time 2.6, index 10 mod 4 is 2, which
		// gives column 0, row 1 and offset (0, 0).
		index = (int)(Time.time * framesPerSecond);
		index = index % (uvAnimationTileX * uvAnimationTileY);
		cycles--;
		Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);

		int indexx = index % uvAnimationTileX;
		int indexy = index / uvAnimationTileX;


		Vector2 offset = new Vector2 (indexx * size.x, 1.0f - size.y - indexy * size.y);
		
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
		renderer.sharedMaterial.SetTextureScale ("_MainTex", size);		

		Vector3 pos = transform.position;
        pos.x = pl.transform.position.x ;
		pos.y = pl.transform.position.y + 0.5f;
		pos.z = pl.transform.position.z;
		transform.position = pos;
		// Half a turn per second, so one full circle every 2 seconds.
		transform.Rotate(0, -180 * Time.deltaTime, 0); 
	}
	
}
