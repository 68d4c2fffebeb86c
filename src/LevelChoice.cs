/*
 * Always shows the first tile of a sprite sheet, because index is fixed at 0. With the default 8×1
 * sheet the scale is (0.125, 1) and the offset is (0, 0).
 */
using UnityEngine;
 
public class LevelChoice : MonoBehaviour
{
	public int uvAnimationTileX = 8; //number of columns of the sheet
	public int uvAnimationTileY = 1;
   
	public void Update () {
 
		int index = 0;
 
		Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
   
		int uIndex = index % uvAnimationTileX;
		int vIndex = index / uvAnimationTileX;
 
		Vector2 offset = new Vector2 (uIndex * size.x, (1.0f - size.y) - vIndex * size.y);
   
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
		renderer.sharedMaterial.SetTextureScale ("_MainTex", size);
   }
}
