/*
 * Steps a material's texture through sprite-sheet tiles at a fixed frame rate, in edit mode as
 * well as play mode.
 */
using UnityEngine;
 
[ExecuteInEditMode]
public class TextAnim : MonoBehaviour
{
	public int uvAnimationTileX = 8; //number of columns of the sheet
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 8.0f;
 	public void Update () {
 
		// At 8 fps and 2.5 s the index is 20, which wraps to 4 on an 8×1 sheet, so the offset is
		// (0.5, 0).
		int index = (int)(Time.time * framesPerSecond); 
		index = index % (uvAnimationTileX * uvAnimationTileY);
 
		Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
   
		int uIndex = index % uvAnimationTileX;
		int vIndex = index / uvAnimationTileX;
 
		Vector2 offset = new Vector2 (uIndex * size.x, (1.0f - size.y) - vIndex * size.y);
   
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
		renderer.sharedMaterial.SetTextureScale ("_MainTex", size);
   }
 
}
