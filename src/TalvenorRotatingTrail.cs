/*
 * Defines a serializable point record and a trail component holding emission, colour, size, UV and
 * rebuild settings. When the component starts or is enabled, it creates a separate GameObject with
 * a mesh filter and a mesh renderer that uses the chosen material. It destroys that object when
 * disabled. Start also empties the point list and records the emitter's current position.
 */
using UnityEngine;

[System.Serializable]
public class Point {
	public float timeCreated;
	public Vector3 position;
	public bool lineBreak = false;
}

[System.Serializable]
[AddComponentMenu ("Rendering/Talvenor Rotating Trail")]
public class TalvenorTrail : MonoBehaviour {
	public bool emit = true;
	public float emitTime;
	public Material material;
	public float lifeTime = 1.0f;
	public Color[] colors;
	public float[] sizes;
	public float uvLengthScale = 0.01f;
	public bool higherQualityUVs = true;
	public int movePixelsForRebuild = 6;
	public float maxRebuildTime = 0.1f;
	public float minVertexDistance = 0.1f;
	public float maxVertexDistance = 10.0f;
	public float maxAngle = 3.0f;
	public bool autoDestruct = false;	
	
	private GameObject o;
	private Vector3 lastPosition;
	private Vector3 lastCameraPosition1;
	private Vector3 lastCameraPosition2;
	private float lastRebuildTime = 0.0f;
	
	private bool lastFrameEmit = true;
	
	private Point[] points;
	private UnityScript.Lang.Array tempPoints = new UnityScript.Lang.Array();

	void Start() {
		points = new Point[0];
		lastPosition = transform.position;

		Destroy (o);
		o = new GameObject ("Trail");
		// The trail object has no parent and an identity transform, so mesh vertices written in
		// world coordinates render exactly where they are, unaffected by the emitter's own
		// movement.
		o.transform.parent = null;
		o.transform.position = Vector3.zero; 
		o.transform.rotation = Quaternion.identity; 
		o.transform.localScale = Vector3.one; 
		o.AddComponent<MeshFilter> ();
		o.AddComponent<MeshRenderer> ();
		o.renderer.material = material;
	}
	
	void OnEnable () {
		lastPosition = transform.position;

		o = new GameObject ("Trail");
		o.transform.parent = null;
		o.transform.position = Vector3.zero;
		o.transform.rotation = Quaternion.identity;
		o.transform.localScale = Vector3.one;
		o.AddComponent<MeshFilter> ();
		o.AddComponent<MeshRenderer> ();
		o.renderer.material = material;
	}
	
	void OnDisable () {
		Destroy (o);
	}
}
