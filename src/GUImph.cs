/*
 * Shows the player's current speed as on-screen text placed for each device, and fades the text's
 * material alpha in and out. Start places the text and begins a fade-in. Update rewrites the
 * number each frame while shown and advances whichever fade flag is set. The fade flags and speed
 * are static, so every instance shares them, and Fade can reverse a running fade without a jump.
 */
using UnityEngine;
 
[ RequireComponent( typeof(GUIText) ) ]
public class GUImph : MonoBehaviour
{
	public static float startTime;
	public Font iPadfont;
  	public Material iPadfontmat;
  	public static float FadeSpeed = 0.25f;
	public float FadeStartTime;
	public float FadeTime;
	public static float playTime;
 	private GameController o_script;
 	private bool go;
	public static bool fadeIn;
  	public static bool fadeOut;
   	public Color mphColor = new Color(0.01f, 0.02f, 0.25f, 0);
	public void Start () {
 		o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
		if( !guiText ) {
			Debug.Log ("This timer requires a GUIText component");
			enabled = false;
			return;
		}
		Vector2 offset = guiText.pixelOffset;
		if (GameController.oniPad){
		guiText.font = iPadfont;
		guiText.material = iPadfontmat;
		offset.y = -315;
		offset.x= 462;
		}
		else if(GameController.fourthGen){
		guiText.font = iPadfont;
		guiText.material = iPadfontmat;
		offset.y = -170;
		offset.x= 350;
		}
		else{
		offset.y = -119;
		offset.x= 208;
		}	
		guiText.pixelOffset = offset;
 
        // A zero speed would keep FadeTime at 0, so no fade would ever finish.
        if (FadeSpeed == 0) FadeSpeed = 1;
        guiText.material.color = mphColor;
		StartMph();
	}
 	public void Update () {
		if(go) guiText.text = ""+GameController.PlayerActualSpeed;
 		if (fadeIn) FadeIn();
      	if (fadeOut) FadeOut();
	}
   public void StartMph()
    {
        go = true;
        FadeStartTime = Time.time;
        fadeIn = true;
    }
   public void StopMph()
    {
        go = false;
    }
   
 	public void Fade()
	{
        if (!fadeIn && !fadeOut) 
		{
	        FadeStartTime = Time.time;
            if (mphColor.a == 1.0f) fadeOut = true;
            else 
			{
                guiText.enabled = true;
                fadeIn = true;
            }
        }
		else 
		{
			// Moves the start time back so the reversed fade resumes at the same alpha. At
			// FadeTime 0.3 and speed 0.25 the start moves 2.8 s back, the next FadeTime is 0.7,
			// and SmoothStep(1,0,0.7) equals SmoothStep(0,1,0.3).
			FadeStartTime = Time.time - (1 - FadeTime) / FadeSpeed;
			fadeIn = !fadeIn;
            fadeOut = !fadeOut;
		}
	}
 
    public void FadeIn()
	{
		// At speed 0.25 a full fade takes 4 s. SmoothStep clamps past 1, so alpha reaches exactly
		// 1 and the fade ends.
		FadeTime = (Time.time-FadeStartTime) * FadeSpeed;
		mphColor.a = Mathf.SmoothStep(0, 1, FadeTime);
		guiText.material.color = mphColor; 
		if (mphColor.a == 1.0f) fadeIn = false;
    }
    public void FadeOut()
	{
		FadeTime = (Time.time-FadeStartTime) * FadeSpeed;
		mphColor.a = Mathf.SmoothStep(1, 0, FadeTime);
		guiText.material.color = mphColor; 
		if (mphColor.a == 0) fadeOut = false;
    }
}
