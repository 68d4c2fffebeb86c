using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
[AddComponentMenu("Third Person Props/Speed Pad")]
[System.Serializable]
public class Speedpad : MonoBehaviour {
	
	public float theForce = 5.0f;
	
	// animation 
	public int uvAnimationTileX = 8; //Here you can place the number of columns of your sheet. 
	public int uvAnimationTileY = 1; //Here you can place the number of rows of your sheet. 
	public float framesPerSecond = 10.0f;
	
	public void Awake () {
	
	}
	
	public void Update () {
		int index = (int)(Time.time * framesPerSecond);
        index = index % (uvAnimationTileX * uvAnimationTileY);
 
        // Size of every tile
        Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
 
        // split into horizontal and vertical index
        int uIndex = index % uvAnimationTileX;
        int vIndex = index / uvAnimationTileX;
 
        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        Vector2 offset = new Vector2 ( uIndex * size.x, 1.0f - size.y - vIndex * size.y );
 
        renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
        renderer.sharedMaterial.SetTextureScale  ("_MainTex", size);
	}

	
	public void  OnTriggerEnter ( Collider col  ){
	
		RigidController theObject = (col.GetComponent(typeof(RigidController)) as RigidController);
		
		if(theObject!=null){
			
			if(audio)audio.Play();
			theObject.SuperSpeed(this.transform.forward, theForce);
			
		}
	}

	public void  OnTriggerExit ( Collider col  ){
		
	}
	
	public void Reset (){
		if( collider == null)
			gameObject.AddComponent(typeof(BoxCollider));
			
		collider.isTrigger = true;
	}
}
