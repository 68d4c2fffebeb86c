/*
 * Steps through a 4 by 16 sprite sheet on the shared material, which every renderer using it sees,
 * and deactivates the object when the last tile is reached.
 */
using UnityEngine;

[System.Serializable]
public class checkpoint_animation : MonoBehaviour {
	public int uvAnimationTileX = 4;
	public int uvAnimationTileY = 16;  
	public float framesPerSecond = 24.0f; 
	public float TheTime;

	void Start () {
		TheTime = 0;
	}
	
	void Awake() {
		TheTime = 0;
	}
	
	void Update () {
		int index;
		
		TheTime = TheTime + Time.deltaTime;
		
		index = (int)(TheTime * framesPerSecond);
		// At 24 fps with TheTime 1.5, index is 36, which gives column 0, row 9 and offset (0,
		// 0.375).
		index = index % (uvAnimationTileX * uvAnimationTileY);
		
		Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);

		int indexx = index % uvAnimationTileX;
		int indexy = index / uvAnimationTileX;

		if(indexx == 3 && indexy == 15) {
			gameObject.active = false;
			}


		Vector2 offset = new Vector2 (indexx * size.x, 1.0f - size.y - indexy * size.y);
		
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
		renderer.sharedMaterial.SetTextureScale ("_MainTex", size);		

	}
}
