/*
 * Top-down camera on the player. Awake starts the music, resets the shared offsets and spawns the
 * hlevelgui HUD as a child of the camera. Start finds the player and picks a layout for the
 * device: HUD position, field of view, checkpoint depth and spin-to-height factor. LateUpdate does
 * nothing while this object's RigidController.animationString animation plays. Otherwise it damps
 * the height, sets x/z from the target (shifted by tilt on Android when tilt is on), applies an
 * optional x offset and looks at the target.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[System.Serializable]
public class SpecialFollow : MonoBehaviour {
	
	/// <summary>
	/// Static, so other scripts can reach the HUD object; Awake sets it anew for each instance.
	/// </summary>
	public static GameObject hlevelgui;
	
	// The target we are following
	private Transform target;
	/// <summary>
	/// Static values keep their value across scene loads, so Awake resets them to 0 and 2.
	/// </summary>
	public static float distanza = 0;
	public static float altezza = 2;
	public static float heightDamping = 1.0f;
	private float rotationDamping = 3.0f;

	float rotationX = 0.0f;
	float rotationY = 0.0f;
	
	float angolo;
	
	float tmin;
	float tmax;
	
	/// <summary>
	/// Extra height per unit of the target's angular speed; Start overwrites it for each device.
	/// </summary>
	float himult = 0.675f;
	
	GameController o_script;
	
	int cameraTilt;
	
	
	RigidController RigCtrl;
	
	float camSensi;

	public void Awake () {
		
		o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
		// Music starts only when MusicLevel > 0 and the device generation is not one of the four
		// older ones listed.
		if((GameController.MusicLevel > 0) && (iPhoneSettings.generation != iPhoneGeneration.iPodTouch1Gen && iPhoneSettings.generation != iPhoneGeneration.iPodTouch2Gen && iPhoneSettings.generation != iPhoneGeneration.iPhone3G && iPhoneSettings.generation != iPhoneGeneration.iPhone)){
			audio.volume = GameController.MusicLevel;
			audio.Play();
		}
		distanza = 0;
		altezza = 2;
		// Loaded from Resources and parented to the camera, so it moves with the view.
		hlevelgui = (GameObject)Instantiate(Resources.Load("hlevelgui"));
		hlevelgui.transform.parent = transform;
		hlevelgui.transform.localEulerAngles = new Vector3(90, 180, 0);
	}

	public void Start () {
			GameObject tempobj = GameObject.Find("Player");
			target = tempobj.transform;
			RigCtrl = tempobj.GetComponent(typeof(RigidController)) as RigidController;
			
		Vector3 checkpointPos;
			
		// Checked in order iPad, fourthGen, Android, then world 2 level 6, then the default; the
		// first match sets all four layout values.
		if(GameController.oniPad){
			hlevelgui.transform.localPosition = new Vector3(-0.87f, -0.668f, 0.95f);
			camera.fieldOfView = 75;
			checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
			checkpointPos.z = 1;
			GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
			himult = 0.05f;
		}else if(GameController.fourthGen){
			hlevelgui.transform.localPosition = new Vector3(-0.667f, -0.399f, 0.8f);
			camera.fieldOfView = 60;
			checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
			checkpointPos.z = 0.833f;
			GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
			himult = 0.0666f;
		}else if(Application.platform == RuntimePlatform.Android){
			// On Android, the listed older generations and world 2 level 6 both get the narrow
			// 45-degree layout.
			if(iPhoneSettings.generation == iPhoneGeneration.iPhone || iPhoneSettings.generation == iPhoneGeneration.iPhone3G || iPhoneSettings.generation == iPhoneGeneration.iPodTouch1Gen || iPhoneSettings.generation == iPhoneGeneration.iPodTouch2Gen){
				hlevelgui.transform.localPosition = new Vector3(-0.64f, -0.43f, 1.2f);
				camera.fieldOfView = 45;
				checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
				checkpointPos.z = 0.7f;
				GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
				himult = 0.0675f;
			}else if(GameController.ActualWorld == 2 && GameController.ActualLevel == 6){
				hlevelgui.transform.localPosition = new Vector3(-0.64f, -0.43f, 1.2f);
				camera.fieldOfView = 45;
				checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
				checkpointPos.z = 0.7f;
				GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
				himult = 0.0675f;
			}else{
				hlevelgui.transform.localPosition = new Vector3(-0.65f, -0.435f, 0.875f);
				camera.fieldOfView = 60;
				checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
				checkpointPos.z = 0.633f;
				GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
				himult = 0.06f;
			}
		}else if(GameController.ActualWorld == 2 && GameController.ActualLevel == 6){
			hlevelgui.transform.localPosition = new Vector3(-0.64f, -0.43f, 1.2f);
			camera.fieldOfView = 45;
			checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
			checkpointPos.z = 0.7f;
			GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
			himult = 0.0675f;
		}else{
			hlevelgui.transform.localPosition = new Vector3(-0.65f, -0.435f, 0.875f);
			camera.fieldOfView = 60;
			himult = 0.06f;
			checkpointPos = GameObject.Find("GUIFcheckpoint").transform.localPosition;
			checkpointPos.z = 0.633f;
			GameObject.Find("GUIFcheckpoint").transform.localPosition = checkpointPos;
		}

		// Volume is set even on the paths where Awake did not start playback.
		audio.volume = GameController.MusicLevel;
		
		// Scales tilt direction and mouse axes into the rot offsets.
		camSensi = 100;
		cameraTilt = GameController.CameraTiltBolInt;
	}

	public void LateUpdate () {

		// Lets the camera animation drive the transform; the follow logic resumes once it stops.
		if (!animation.IsPlaying(RigidController.animationString)){
			// Early out if we don't have a target
			if (!target)
				return;
				
			// Spin lifts the camera: with target y 3, altezza 2, angular velocity x 4 and z -2,
			// and himult 0.06, the result is 3 + 2 + 6 × 0.06 = 5.36.
			var wantedHeight = target.position.y + altezza + (Mathf.Abs(target.rigidbody.angularVelocity.x) + Mathf.Abs(target.rigidbody.angularVelocity.z))* himult;
			
			var currentHeight = transform.position.y;
			
			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			var currentPosition = transform.position;
			currentPosition.y = currentHeight;
			transform.position = currentPosition;
			
			
			var rot = Vector3.zero;
			// Default x for the distanza offset below; the tilt branch replaces it.
			float tempx = target.position.x;
			
			if(Application.platform == RuntimePlatform.Android){
			rot.x = RigidController.dir.x * camSensi;
			rot.y = RigidController.dir.z * camSensi;
				
				if(cameraTilt != 0){
					// fixedDeltaTime is the lerp factor. With 0.02, target x 10 and rot.x 50, the
					// camera x becomes 10 - 0.02 × 50 = 9.
					tempx = Mathf.Lerp(target.position.x, target.position.x - rot.x, Time.fixedDeltaTime);
					var tempz = Mathf.Lerp(target.position.z, target.position.z - rot.y, Time.fixedDeltaTime);
					
					currentPosition = transform.position;
					currentPosition.x = tempx;
					currentPosition.z = tempz;
					transform.position = currentPosition;
				}else{
					currentPosition = transform.position;
					currentPosition.x = target.position.x;
					currentPosition.z = target.position.z;
					transform.position = currentPosition;
				}
				
			}else{
			rot.y += -Input.GetAxis("Mouse Y") * camSensi;
			rot.x += -Input.GetAxis("Mouse X") * camSensi;
					
					currentPosition = transform.position;
					currentPosition.x = target.position.x;
					currentPosition.z = target.position.z;
					transform.position = currentPosition;
			}

			// A nonzero distanza shifts the camera along x from tempx and uses left as the up
			// hint. Otherwise the camera stays overhead with world forward as screen up.
			if(distanza!=0){
				currentPosition = transform.position;
				currentPosition.x = tempx + distanza;
				transform.position = currentPosition;
				transform.LookAt (target, Vector3.left);
			}else{
				transform.LookAt (target, Vector3.forward);
			}
			
		}
	}
}
