/*
 * Runs a scripted intro by counting frames. For the first 151 frames it turns the player's yaw
 * slowly and slides this object quickly along x. After that it turns faster and slides slower, and
 * finally sets world 3 level 1 and loads the next scene.
 */
using UnityEngine;
 
public class IntroScreenLightMover : MonoBehaviour 
{
	private GameController o_script;
	private Texture2D DeviceLoadPic;
	private bool isLoading_gone = false;
	private int counter = 0;
	private GameObject oplayer;
	public void Awake () 
	{
		o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
		o_script.CalibrateAccelerometer();
		oplayer = GameObject.Find("player");
    }
    public void Update () 
	{
		counter += 1;
		Quaternion rotation = oplayer.transform.rotation;
		Vector3 angles = rotation.eulerAngles;
		Vector3 position = transform.position;
		if(counter < 152){
			// Audio starts on the controller object at frame 5. All motion is applied per frame,
			// so its speed depends on frame rate.
			if(counter == 5)o_script.audio.Play();
			angles.y -= 0.05f;
			rotation.eulerAngles = angles;
			oplayer.transform.rotation = rotation;
			if(counter > 10){position.x+=0.1f; transform.position = position;}
		}
		else{
		position.x+=0.05f;
		transform.position = position;
		angles.y -= 0.1f;
		rotation.eulerAngles = angles;
		oplayer.transform.rotation = rotation;
 
		if(counter > 750 || Input.GetButton("Fire1")){
		GameController.ActualWorld = 3;
		GameController.ActualLevel = 1;
		Application.LoadLevel("DummyScene");
		}
		}
    }
}
