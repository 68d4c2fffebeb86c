/*
 * Drives the in-race HUD bar, the speed gauge and the boost button. At start, Start sizes and
 * positions the three textures and picks the GUI styles for the device. It then starts a timer and
 * a fade-in. Update advances whichever fade flag is set. Fade starts a new fade or reverses one
 * midway, mirroring its progress. The bar fades between alpha 0 and 0.33, while the gauge and
 * button use twice that alpha. The timer start time and fade flags are static, so other code can
 * read or set them.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUITexture))]
public class GUIHUD : MonoBehaviour
{
	public static int minutes;

	public static int seconds;

	public static int fraction;

	public static float startTime;

	private float FadeStartTime;

	private float FadeTime;

	/// <summary>
	/// This is fade progress per second. At 0.5, a full fade takes 2 s.
	/// </summary>
	public static float FadeSpeed = 0.5f;

	public static float playTime;

	private bool go;

	public static bool fadeIn;

	public static bool fadeOut;

	public Color HUDColor;

	public GUIStyle redStyle;

	public GUIStyle greenOFStyle;

	public GUIStyle greenBigStyle;

	public GUIStyle greyStyle;

	public GUIStyle blueStyle;

	public GUIStyle WindowTutorial;

	public GUIStyle whiteTextStyle;

	public GUIStyle blueTextStyle;

	public GUISkin gSkin;

	public GUISkin iPadgSkin;

	private GameController o_script;

	private GameObject mphGauge;

	private Texture iPadHUDtexture;

	private GameObject flashButton;

	public GUIHUD()
	{
		// The bar starts fully transparent and fades in from alpha 0.
		HUDColor = new Color(0.5f, 0.5f, 0.5f, 0);
	}

	public virtual void Start()
	{
		if (!guiTexture)
		{
			Debug.Log("This timer requires a GUITexture component");
			enabled = false;
		}
		else
		{
			// The gauge and button are found by name here, before StartTimer, because FadeIn
			// recolors them from its first frame.
			mphGauge = GameObject.Find("GUImphg");
			flashButton = GameObject.Find("GUIflashbut");
			o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
			// iPad and fourthGen share the larger textures, the 100×100 gauge and button, and the
			// iPad skin, and differ only in layout below.
			if(GameController.oniPad || GameController.fourthGen) {
				mphGauge.guiTexture.texture = (Texture)Resources.Load("speedga_ipad");
				flashButton.guiTexture.texture = (Texture)Resources.Load("boost_ipad");
				// pixelInset is a Rect struct, so each change is copied, edited and written back.
				Rect pixelInset = mphGauge.guiTexture.pixelInset;
				pixelInset.width = 100;
				mphGauge.guiTexture.pixelInset = pixelInset;
				Rect pixelInset1 = mphGauge.guiTexture.pixelInset;
				pixelInset1.height = 100;
				mphGauge.guiTexture.pixelInset = pixelInset1;
				Rect pixelInset2 = flashButton.guiTexture.pixelInset;
				pixelInset2.width = 100;
				flashButton.guiTexture.pixelInset = pixelInset2;
				Rect pixelInset3 = flashButton.guiTexture.pixelInset;
				pixelInset3.height = 100;
				flashButton.guiTexture.pixelInset = pixelInset3;
				iPadHUDtexture = (Texture)Resources.Load("maingui");
				guiTexture.texture = iPadHUDtexture;
				// The eight custom styles map to the fields by index, 0 through 7, and both skins
				// use the same order.
				redStyle = iPadgSkin.customStyles[0];
				greenOFStyle = iPadgSkin.customStyles[1];
				greenBigStyle = iPadgSkin.customStyles[2];
				greyStyle = iPadgSkin.customStyles[3];
				WindowTutorial = iPadgSkin.customStyles[4];
				whiteTextStyle = iPadgSkin.customStyles[5];
				blueTextStyle = iPadgSkin.customStyles[6];
				blueStyle = iPadgSkin.customStyles[7];
				// With the iPad layout, the bar spans x -512 to 512 at width 1024. The gauge at x
				// 412 with width 100 ends at 512, and the button starts at -512.
				if(GameController.oniPad) {
					Rect pixelInset4 = mphGauge.guiTexture.pixelInset;
					pixelInset4.x = 412;
					mphGauge.guiTexture.pixelInset = pixelInset4;
					Rect pixelInset5 = mphGauge.guiTexture.pixelInset;
					pixelInset5.y = -384;
					mphGauge.guiTexture.pixelInset = pixelInset5;
					Rect pixelInset6 = flashButton.guiTexture.pixelInset;
					pixelInset6.x = -512;
					flashButton.guiTexture.pixelInset = pixelInset6;
					Rect pixelInset7 = flashButton.guiTexture.pixelInset;
					pixelInset7.y = -384;
					flashButton.guiTexture.pixelInset = pixelInset7;
					Rect pixelInset8 = guiTexture.pixelInset;
					pixelInset8.width = 1024;
					guiTexture.pixelInset = pixelInset8;
					Rect pixelInset9 = guiTexture.pixelInset;
					pixelInset9.height = 98;
					guiTexture.pixelInset = pixelInset9;
					Rect pixelInset10 = guiTexture.pixelInset;
					pixelInset10.y = 284;
					guiTexture.pixelInset = pixelInset10;
					Rect pixelInset11 = guiTexture.pixelInset;
					pixelInset11.x = -512;
					guiTexture.pixelInset = pixelInset11;
					// redStyle refers to the skin's own GUIStyle object, so these overflow values
					// change that skin style.
					redStyle.overflow.left = -4;
					redStyle.overflow.right = -4;
					redStyle.overflow.top = -8;
					redStyle.overflow.bottom = -8;
				}
				else
				{
					redStyle.overflow.left = -8;
					redStyle.overflow.right = -8;
					redStyle.overflow.top = -20;
					redStyle.overflow.bottom = -20;
					// The other layout uses an 800-wide bar from -400. The gauge at 300 with width
					// 100 ends at 400, and the button starts at -400.
					Rect pixelInset12 = mphGauge.guiTexture.pixelInset;
					pixelInset12.x = 300;
					mphGauge.guiTexture.pixelInset = pixelInset12;
					Rect pixelInset13 = mphGauge.guiTexture.pixelInset;
					pixelInset13.y = -240;
					mphGauge.guiTexture.pixelInset = pixelInset13;
					Rect pixelInset14 = flashButton.guiTexture.pixelInset;
					pixelInset14.x = -400;
					flashButton.guiTexture.pixelInset = pixelInset14;
					Rect pixelInset15 = flashButton.guiTexture.pixelInset;
					pixelInset15.y = -240;
					flashButton.guiTexture.pixelInset = pixelInset15;
					Rect pixelInset16 = guiTexture.pixelInset;
					pixelInset16.height = 77;
					guiTexture.pixelInset = pixelInset16;
					Rect pixelInset17 = guiTexture.pixelInset;
					pixelInset17.width = 800;
					guiTexture.pixelInset = pixelInset17;
					Rect pixelInset18 = guiTexture.pixelInset;
					pixelInset18.y = 176;
					guiTexture.pixelInset = pixelInset18;
					Rect pixelInset19 = guiTexture.pixelInset;
					pixelInset19.x = -400;
					guiTexture.pixelInset = pixelInset19;
				}
			} else {
				redStyle = gSkin.customStyles[0];
				greenOFStyle = gSkin.customStyles[1];
				greenBigStyle = gSkin.customStyles[2];
				greyStyle = gSkin.customStyles[3];
				WindowTutorial = gSkin.customStyles[4];
				whiteTextStyle = gSkin.customStyles[5];
				blueTextStyle = gSkin.customStyles[6];
				blueStyle = gSkin.customStyles[7];
			}
			// A zero speed would leave fade progress stuck at 0 and would divide by zero when Fade
			// reverses, so it falls back to 1.
			if (FadeSpeed == 0)
				FadeSpeed = 1;
			guiTexture.color = HUDColor;
			StartTimer();
		}
	}

	public virtual void Update()
	{
		if (go)
		{}
		// Both flags are normally exclusive because Fade toggles them together. Each running fade
		// recolors the textures every frame until it clears its own flag.
		if (fadeIn)
			FadeIn();
		if (fadeOut)
			FadeOut();
	}

	public virtual void StartTimer()
	{
		// Time.time at start is kept in the static startTime, and the HUD fade-in starts at the
		// same moment.
		startTime = Time.time;
		go = true;
		FadeStartTime = Time.time;
		fadeIn = true;
	}

	public virtual void StopTimer()
	{
		go = false;
	}

	public virtual void Fade()
	{
		// When no fade is running, the HUD fades out if it is fully shown at alpha 0.33.
		// Otherwise, the textures are enabled again and it fades in.
		if (!fadeIn && !fadeOut)
		{
			FadeStartTime = Time.time;
			if (HUDColor.a == 0.33f)
				fadeOut = true;
			else
			{
				guiTexture.enabled = true;
				mphGauge.guiTexture.enabled = true;
				flashButton.guiTexture.enabled = true;
				fadeIn = true;
			}
		}
		else
		{
			// Reversing sets the new progress to one minus the old. A fade-in at 0.3 becomes a
			// fade-out at 0.7, and both give alpha 0.33 × 0.216 ≈ 0.071, so there is no jump.
			FadeStartTime = (Time.time - (1 - FadeTime) / FadeSpeed);
			fadeIn = !fadeIn;
			fadeOut = !fadeOut;
		}
	}

	public virtual void FadeIn()
	{
		// Progress is elapsed time times FadeSpeed. SmoothStep clamps it, so 1 or more yields
		// exactly the end alpha.
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		HUDColor.a = Mathf.SmoothStep(0, 0.33f, FadeTime);
		guiTexture.color = HUDColor;
		// The gauge and button get double the bar's alpha, so they reach 0.66 when the bar is at
		// 0.33.
		mphGauge.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, HUDColor.a * 2);
		flashButton.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, HUDColor.a * 2);
		// This exact comparison ends the fade because SmoothStep at full progress returns exactly
		// 0.33.
		if (HUDColor.a == 0.33f)
			fadeIn = false;
	}

	public virtual void FadeOut()
	{
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		HUDColor.a = Mathf.SmoothStep(0.33f, 0, FadeTime);
		guiTexture.color = HUDColor;
		mphGauge.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, HUDColor.a * 2);
		flashButton.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, HUDColor.a * 2);
		// At full progress, SmoothStep returns exactly 0, which ends the fade-out.
		if (HUDColor.a == 0)
			fadeOut = false;
	}

	public virtual void Main()
	{}
}
