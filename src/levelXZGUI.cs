/*
 * Moves a small GUI texture as a tilt indicator. Start sizes it for the device. LateUpdate places
 * it around a device-specific centre, offset by the controller's static dir vector scaled by 144,
 * 128 or 64 pixels.
 */
using UnityEngine;
 
[RequireComponent (typeof(GUITexture))]
public class levelXZGUI : MonoBehaviour
{
    private GameObject theplayer;
    private RigidController rctrl;
	private GameController o_script;
	private GUITexture gui;
	// Use this for initialization
	public void Start () {
		o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
		theplayer = GameObject.Find("Player");
		rctrl = (RigidController)theplayer.GetComponent(typeof(RigidController));
		gui = GetComponent(typeof (GUITexture)) as GUITexture;
		Rect inset = gui.pixelInset;
		if(GameController.oniPad){inset.width = 21;inset.height = 21;}
		else if(GameController.fourthGen){inset.width = 17; inset.height = 17;}
		else {inset.width = 11; inset.height = 11;}
		gui.pixelInset = inset;
	}
	
	public void LateUpdate () 
	{
		Rect inset = gui.pixelInset;
		// With inverted controls the axes swap and x flips sign. On iPad, a dir of (0.5, 0, 0.25)
		// gives (446 + 36, 312 − 72) = (482, 240). Uninverted, the same dir gives (518, 348).
		if(RigidController.InvertControls)	
			if(GameController.oniPad)
			{
	 			inset.x = 446 + RigidController.dir.z*144; 
	 			inset.y = 312 - RigidController.dir.x*144;
			}
			else if(GameController.fourthGen)
			{
	 			inset.x = 417 + RigidController.dir.z*128; 
	 			inset.y = 270 - RigidController.dir.x*128;
			}
			else
			{
	 			inset.x = 209 + RigidController.dir.z*64; 
	 			inset.y = 132 - RigidController.dir.x*64;
			}

		else 
			if(GameController.oniPad)
			{
	 			inset.x = 446 + RigidController.dir.x*144; 
	 			inset.y = 312 + RigidController.dir.z*144;
			}
			else if(GameController.fourthGen)
			{
	 			inset.x = 348 + RigidController.dir.x*128; 
	 			inset.y = 198 + RigidController.dir.z*128;
			}
			else
			{
	 			inset.x = 209 + RigidController.dir.x*64; 
	 			inset.y = 132 + RigidController.dir.z*64;
			}
		gui.pixelInset = inset;
		}
}
