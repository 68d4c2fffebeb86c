/*
 * Zooms the orthographic logo camera in and then out by frame count. It loads the main screen at
 * frame 1000 or on a tap.
 */
using UnityEngine;
 
public class LogoScreen : MonoBehaviour
{
	private int camerasize = 100;
	private int timecounter = 0;
	private int sizecounter = 0;
	
	public void Awake()  
	{
        iPhoneSettings.screenCanDarken = false;
    }
	public void Update() 
	{
	timecounter++;
	sizecounter ++;
	if(sizecounter == 3)
	{
		if(timecounter >= 550)camerasize++;
		else camerasize--;
		sizecounter = 0;
	
	}
	// Sizes below 8 are skipped. Starting from 100, the camera holds at 8 from frame 276 until
	// about frame 822.
	if(camerasize > 7)camera.orthographicSize = camerasize;
	if(timecounter>=1000)Application.LoadLevel("mainscreen");
	if (Input.GetMouseButtonDown (0))
		{
		    	Application.LoadLevel("mainscreen");
		}
	}
}
