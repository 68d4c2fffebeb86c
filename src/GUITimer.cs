/*
 * The race timer on the GUItime text. It starts when first enabled, at spawn. While running, each
 * frame turns the time since startTime into minutes, seconds and hundredths and shows them in the
 * game's time form, min'sec''.hundredths. A time bonus moves startTime forward and a death at the
 * start point sets it to now. While fadeIn is set the text fades in, as GUImph does.
 */
using UnityEngine;
 
[ RequireComponent( typeof(GUIText) ) ]
public class GUITimer : MonoBehaviour
{
	public static float startTime;
	public static float FadeSpeed = 0.25f;
	public static bool fadeIn;
	public static int minutes;
	public static int seconds;
	public static int fraction;
	private bool go;
	private Color timeColor = new Color(1, 1, 1, 0);
	public void Start () {
		if( !guiText ) {
			Debug.Log ("This timer requires a GUIText component");
			enabled = false;
			return;
		}
		guiText.material.color = timeColor;
		startTime = Time.time;
		go = true;
		fadeIn = true;
	}
	public void Update () {
		if(go) {
			float playTime = Time.time - startTime;
			minutes = (int)(playTime / 60);
			seconds = (int)(playTime % 60);
			fraction = (int)(playTime * 100) % 100;
			guiText.text = minutes + "'" + seconds + "''." + fraction.ToString("00");
		}
		if (fadeIn) FadeIn();
	}
	public void StopTimer()
	{
		go = false;
	}
	public void FadeIn()
	{
		// The fade runs from startTime, so a restart at the start point fades the text in again.
		float FadeTime = (Time.time - startTime) * FadeSpeed;
		timeColor.a = Mathf.SmoothStep(0, 1, FadeTime);
		guiText.material.color = timeColor;
		if (timeColor.a == 1.0f) fadeIn = false;
	}
}
