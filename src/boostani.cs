/*
 * Works as a fuel gauge. It tints the shared material by tank capacity and picks a sprite-sheet
 * tile from the amount of hydrogen left.
 */
using UnityEngine;
 
public class boostani : MonoBehaviour
{
	public int uvAnimationTileX = 8; //number of columns of the sheet
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 8.0f;
   	private GameController o_script;
	public void Awake(){o_script = (GameController)GetComponent(typeof(GameController));}
	public void Update () 
	{
		int index;
		int i = 3 * (GameController.hTankCapacity/100);
		// Capacities other than these four keep whatever colour the material already has.
		switch(GameController.hTankCapacity){
		case 100:
		renderer.sharedMaterial.color = new Color(0.31f, 0.588f, 0.9f);
		break;
 		case 200:
		renderer.sharedMaterial.color = new Color(1.0f,0.588f,0.1f);
		break;
 		case 500:
		renderer.sharedMaterial.color = new Color(1.0f,0.31f,0.05f);
		break;
 		case 1000:
		renderer.sharedMaterial.color = new Color(0.62f,0,0);
		break;
		};
		// Uses integer math. With capacity 200, i is 6, and anything below 18 units shows tile 30.
		// Sixty units gives 33 − 10 = 23, which wraps to tile 7 on the default 8×1 sheet. An empty
		// tank shows tile 31.
		if(GameController.HydrogenLeft>0) if(GameController.HydrogenLeft < 9 * (GameController.hTankCapacity/100)) index = 30; else index = 33 - GameController.HydrogenLeft/i; 
		else index = 31;
 
		index = index % (uvAnimationTileX * uvAnimationTileY);
		Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
   		int uIndex = index % uvAnimationTileX;
		int vIndex = index / uvAnimationTileX;
		Vector2 offset = new Vector2 (uIndex * size.x, (1.0f - size.y) - vIndex * size.y);
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
		renderer.sharedMaterial.SetTextureScale ("_MainTex", size);
   }
}
