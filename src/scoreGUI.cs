/*
 * Every updateInterval seconds (0.5 by default), writes the X and Z of RigidController.dir into
 * the GUIText. It also counts frames and sums timeScale divided by deltaTime, resetting both with
 * each text update.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUIText))]
public class scoreGUI : MonoBehaviour
{
	public float updateInterval;

	public Transform theplayerobj;

	private float accum;

	private int frames;

	private float timeleft;

	public scoreGUI()
	{
		updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		// Without a GUIText the component disables itself, so Update never runs.
		if (!guiText)
		{
			print("Score needs a GUIText component!");
			base.enabled = false;
		}
		else
		{
			timeleft = updateInterval;
		}
	}

	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		ThirdPersonStatus thirdPersonStatus = (ThirdPersonStatus)theplayerobj.GetComponent(typeof(ThirdPersonStatus));
		if (!(timeleft > 0f))
		{
			RigidController rigidController = (RigidController)GameObject.Find("Player").GetComponent(typeof(RigidController));
			guiText.text = "x: " + RigidController.dir.x + " | z:" + RigidController.dir.z;
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}

	public virtual void Main()
	{
	}
}
