using System;
using UnityEngine;
using Boo.Lang.Runtime;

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
		HUDColor = new Color(0.5f, 0.5f, 0.5f, 0);
	}

	public virtual void Start()
	{
		if (!(bool)guiTexture)
		{
			Debug.Log((object)"This timer requires a GUITexture component");
			enabled = false;
		}
		else
		{
			mphGauge = GameObject.Find("GUImphg");
			flashButton = GameObject.Find("GUIflashbut");
			o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
			if(GameController.oniPad || GameController.fourthGen) {
				mphGauge.guiTexture.texture = (Texture)Resources.Load("speedga_ipad");
				flashButton.guiTexture.texture = (Texture)Resources.Load("boost_ipad");
				int width;
				Rect pixelInset;
				int height;
				Rect pixelInset1;
				int width1;
				Rect pixelInset2;
				int height1;
				Rect pixelInset3;
				int x;
				Rect pixelInset4;
				int y;
				Rect pixelInset5;
				int width2;
				Rect pixelInset6;
				int height2;
				Rect pixelInset7;
				int y1;
				Rect pixelInset8;
				int x1;
				Rect pixelInset9;
				width = 100;
				pixelInset = mphGauge.guiTexture.pixelInset;
				pixelInset.width = width;
				mphGauge.guiTexture.pixelInset = pixelInset;
				height = 100;
				pixelInset1 = mphGauge.guiTexture.pixelInset;
				pixelInset1.height = height;
				mphGauge.guiTexture.pixelInset = pixelInset1;
				width1 = 100;
				pixelInset2 = flashButton.guiTexture.pixelInset;
				pixelInset2.width = width1;
				flashButton.guiTexture.pixelInset = pixelInset2;
				height1 = 100;
				pixelInset3 = flashButton.guiTexture.pixelInset;
				pixelInset3.height = height1;
				flashButton.guiTexture.pixelInset = pixelInset3;
				iPadHUDtexture = (Texture)Resources.Load("maingui");
				guiTexture.texture = iPadHUDtexture;
				redStyle = iPadgSkin.customStyles[0];
				greenOFStyle = iPadgSkin.customStyles[1];
				greenBigStyle = iPadgSkin.customStyles[2];
				greyStyle = iPadgSkin.customStyles[3];
				WindowTutorial = iPadgSkin.customStyles[4];
				whiteTextStyle = iPadgSkin.customStyles[5];
				blueTextStyle = iPadgSkin.customStyles[6];
				blueStyle = iPadgSkin.customStyles[7];
				if(GameController.oniPad) {
					x = 412;
					pixelInset4 = mphGauge.guiTexture.pixelInset;
					pixelInset4.x = x;
					mphGauge.guiTexture.pixelInset = pixelInset4;
					y = -384;
					pixelInset5 = mphGauge.guiTexture.pixelInset;
					pixelInset5.y = y;
					mphGauge.guiTexture.pixelInset = pixelInset5;
					width2 = -512;
					pixelInset6 = flashButton.guiTexture.pixelInset;
					pixelInset6.x = width2;
					flashButton.guiTexture.pixelInset = pixelInset6;
					height2 = -384;
					pixelInset7 = flashButton.guiTexture.pixelInset;
					pixelInset7.y = height2;
					flashButton.guiTexture.pixelInset = pixelInset7;
					y1 = 1024;
					pixelInset8 = guiTexture.pixelInset;
					pixelInset8.width = y1;
					guiTexture.pixelInset = pixelInset8;
					x1 = 98;
					pixelInset9 = guiTexture.pixelInset;
					pixelInset9.height = x1;
					guiTexture.pixelInset = pixelInset9;
					int y2;
					Rect pixelInset10;
					y2 = 284;
					pixelInset10 = guiTexture.pixelInset;
					pixelInset10.y = y2;
					guiTexture.pixelInset = pixelInset10;
					int x2;
					Rect pixelInset11;
					x2 = -512;
					pixelInset11 = guiTexture.pixelInset;
					pixelInset11.x = x2;
					guiTexture.pixelInset = pixelInset11;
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
					int y3;
					Rect pixelInset12;
					int x3;
					Rect pixelInset13;
					int y4;
					Rect pixelInset14;
					int x4;
					Rect pixelInset15;
					int height3;
					Rect pixelInset16;
					int width3;
					Rect pixelInset17;
					int y5;
					Rect pixelInset18;
					int x5;
					Rect pixelInset19;
					y3 = 300;
					pixelInset12 = mphGauge.guiTexture.pixelInset;
					pixelInset12.x = y3;
					mphGauge.guiTexture.pixelInset = pixelInset12;
					x3 = -240;
					pixelInset13 = mphGauge.guiTexture.pixelInset;
					pixelInset13.y = x3;
					mphGauge.guiTexture.pixelInset = pixelInset13;
					y4 = -400;
					pixelInset14 = flashButton.guiTexture.pixelInset;
					pixelInset14.x = y4;
					flashButton.guiTexture.pixelInset = pixelInset14;
					x4 = -240;
					pixelInset15 = flashButton.guiTexture.pixelInset;
					pixelInset15.y = x4;
					flashButton.guiTexture.pixelInset = pixelInset15;
					height3 = 77;
					pixelInset16 = guiTexture.pixelInset;
					pixelInset16.height = height3;
					guiTexture.pixelInset = pixelInset16;
					width3 = 800;
					pixelInset17 = guiTexture.pixelInset;
					pixelInset17.width = width3;
					guiTexture.pixelInset = pixelInset17;
					y5 = 176;
					pixelInset18 = guiTexture.pixelInset;
					pixelInset18.y = y5;
					guiTexture.pixelInset = pixelInset18;
					x5 = -400;
					pixelInset19 = guiTexture.pixelInset;
					pixelInset19.x = x5;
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
		if (fadeIn)
			FadeIn();
		if (fadeOut)
			FadeOut();
	}

	public virtual void StartTimer()
	{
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
			FadeStartTime = (Time.time - (1 - FadeTime) / FadeSpeed);
			fadeIn = !fadeIn;
			fadeOut = !fadeOut;
		}
	}

	public virtual void FadeIn()
	{
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		HUDColor.a = Mathf.SmoothStep(0, 0.33f, FadeTime);
		guiTexture.color = HUDColor;
		mphGauge.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, HUDColor.a * 2);
		flashButton.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, HUDColor.a * 2);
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
		if (HUDColor.a == 0)
			fadeOut = false;
	}

	public virtual void Main()
	{}
}
