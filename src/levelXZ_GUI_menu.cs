/*
 * Moves a GUITexture dot across the screen to show tilt, and writes the X tilt into
 * Physics.gravity.x. On iPhone and Android it low-pass filters the accelerometer, corrects the
 * reading through GameController.FixAcceleration and clamps each axis to plus or minus 0.225; on
 * other platforms the mouse axes are used instead. Both tilts can then be smoothed toward their
 * previous values before they are scaled to pixel offsets for iPad, fourthGen or other screens.
 * The public static IphoneAcc holds the last filtered reading.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUITexture))]
public class levelXZ_GUI_menu : MonoBehaviour
{
	private int ScreenWidth;

	private int ScreenHeight;

	/// <summary>
	/// PositiveInfinity marks that there is no previous value, so smoothing is skipped on the first
	/// frame.
	/// </summary>
	private float lastX = float.PositiveInfinity;

	private float lastZ = float.PositiveInfinity;

	private float smooth;

	private GUITexture gui;

	private float LowPassKernelWidthInSeconds = 0.1f;

	private float AccelerometerUpdateInterval = 1f / 60f;

	private float LowPassFilterFactor;

	private Vector3 lowPassValue = Vector3.zero;

	public static Vector3 IphoneAcc = Vector3.zero;

	private GameController o_script;

	private playermenu playerm;

	public levelXZ_GUI_menu()
	{
		ScreenWidth = 480;
		ScreenHeight = 320;
		// 0.016667 divided by 0.1 gives about 0.1667, so each sample moves the filtered value one
		// sixth of the way toward the new reading.
		LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
	}

	public virtual void Awake()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		// Centers against a nominal 480-pixel width: 240 minus the dot width, for example 240
		// minus 11 gives 229. Update overwrites x every frame.
		float centerX = ScreenWidth / 2f - gui.pixelInset.width;
		Rect inset = gui.pixelInset;
		inset.x = centerX;
		gui.pixelInset = inset;
		inset = gui.pixelInset;
		inset.y = 0f;
		gui.pixelInset = inset;
		o_script = (GameController)FindObjectOfType(typeof(GameController));
		if (!o_script)
		{
			Debug.Log("No link to Game Status");
		}
		playerm = (playermenu)GameObject.Find("Player_tweak").GetComponent(typeof(playermenu));
	}

	public virtual void Start()
	{
		// Seeding the filter with the current reading stops it from ramping up from zero.
		lowPassValue = Input.acceleration;
		if (GameController.oniPad)
		{
			gui.texture = (Texture)Resources.Load("point_ipad");
			Rect inset = gui.pixelInset;
			inset.width = 21f;
			gui.pixelInset = inset;
			inset = gui.pixelInset;
			inset.height = 21f;
			gui.pixelInset = inset;
			gui.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
		}
		else if (GameController.fourthGen)
		{
			gui.texture = (Texture)Resources.Load("point_ipad");
			Rect inset = gui.pixelInset;
			inset.width = 21f;
			gui.pixelInset = inset;
			inset = gui.pixelInset;
			inset.height = 21f;
			gui.pixelInset = inset;
			gui.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
		}
		else
		{
			Rect inset = gui.pixelInset;
			inset.width = 11f;
			gui.pixelInset = inset;
			inset = gui.pixelInset;
			inset.height = 11f;
			gui.pixelInset = inset;
		}
	}

	public virtual void Update()
	{
		float tiltX = 0f;
		float tiltZ;
		smooth = GameController.Smoothing;
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			IphoneAcc = Input.acceleration;
			IphoneAcc = LowPassFilterAccelerometer(IphoneAcc);
			Vector3 fixedAcc = o_script.FixAcceleration(IphoneAcc);
			// The clamp bounds the dot's travel: on the default screen, 0.225 times 64 gives 14.4
			// pixels each way.
			tiltZ = Mathf.Clamp(fixedAcc.x, -0.225f, 0.225f);
			tiltX = 0f - Mathf.Clamp(fixedAcc.y, -0.225f, 0.225f);
			Vector3 gravity = Physics.gravity;
			// Only gravity.x is written, and it uses the raw tilt; y and z keep their values, and
			// the smoothing below affects only the dot.
			gravity.x = tiltX * GameController.Sensib;
			Physics.gravity = gravity;
		}
		else
		{
			tiltX = 0f - Input.GetAxis("Mouse X");
			tiltZ = 0f - Input.GetAxis("Mouse Y");
			Vector3 gravity = Physics.gravity;
			gravity.x = tiltX * (GameController.Sensib / 100f);
			Physics.gravity = gravity;
		}
		if (!(smooth <= 0f) && lastX != float.PositiveInfinity)
		{
			// The Lerp factor is smooth times deltaTime; for example, smooth 5 at 60 fps moves
			// about 8 percent toward the new tilt each frame.
			tiltX = Mathf.Lerp(lastX, tiltX, smooth * Time.deltaTime);
		}
		lastX = tiltX;
		if (!(smooth <= 0f) && lastZ != float.PositiveInfinity)
		{
			tiltZ = Mathf.Lerp(lastZ, tiltZ, smooth * Time.deltaTime);
		}
		lastZ = tiltZ;
		if (GameController.oniPad)
		{
			Rect inset = gui.pixelInset;
			inset.x = -8f + tiltX * 144f;
			gui.pixelInset = inset;
			inset = gui.pixelInset;
			inset.y = -329f + tiltZ * 144f;
			gui.pixelInset = inset;
		}
		else if (GameController.fourthGen)
		{
			Rect inset = gui.pixelInset;
			inset.x = -8f + tiltX * 128f;
			gui.pixelInset = inset;
			inset = gui.pixelInset;
			inset.y = -282f + tiltZ * 128f;
			gui.pixelInset = inset;
		}
		else
		{
			Rect inset = gui.pixelInset;
			inset.x = -8f + tiltX * 64f;
			gui.pixelInset = inset;
			inset = gui.pixelInset;
			inset.y = -136f + tiltZ * 64f;
			gui.pixelInset = inset;
		}
	}

	public virtual Vector3 LowPassFilterAccelerometer(Vector3 newSample)
	{
		// Works as an exponential moving average, with its state kept in lowPassValue between
		// calls.
		lowPassValue = Vector3.Lerp(lowPassValue, newSample, LowPassFilterFactor);
		return lowPassValue;
	}

	public virtual void Main()
	{
	}
}
