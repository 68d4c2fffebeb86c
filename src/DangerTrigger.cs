/*
 * Shows a warning balloon and plays this object's sound when the Player object enters the trigger.
 * In Awake, dangerType picks which scene balloon is found by name, and its GUITexture is used.
 * Update then counts frames from entry: the balloon hides near messageTime, and the trigger rearms
 * only after the count passes resetTime and returns to 0. The editor gizmo icon also follows
 * dangerType.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(BoxCollider))]
[AddComponentMenu("Third Person Props/DangerTrigger")]
public class DangerTrigger : MonoBehaviour
{
	public DangerType dangerType = DangerType.Hole;
	private int messageTime = 50;
	private GUITexture guitext;
	public int elapsedTime;
	private int resetTime = 500;
	private GameObject pl;

	void OnDrawGizmos ()
	{

		switch (dangerType) {
		case DangerType.Hole:
			Gizmos.DrawIcon(transform.position, "fall_ballon");
			break;
		case DangerType.Slope:
			Gizmos.DrawIcon(transform.position, "slope_balloon");
			break;
		case DangerType.Curve:
			Gizmos.DrawIcon(transform.position, "curve_ballon");
			break;
		case DangerType.Generico:
			Gizmos.DrawIcon(transform.position, "generic_ballon");
			break;
		}
	}
	//A trigger set for danger. A balloon shows up to inform the player
	//when the mode of changing the position of the player depends on the type
	void Awake ()
	{
		GameObject balloon = null;
		GameController gc = null;
		pl = GameObject.Find("Player");
		gc = (GameController)FindObjectOfType(typeof(GameController));
		if (!gc) {
			Debug.Log("No link to Game Status");
		}
		// Volume is copied once from the static GameController.SoundLevel, so later changes to
		// that setting don't reach this source.
		audio.volume = GameController.SoundLevel;
		switch (dangerType) {
		case DangerType.Hole:
			balloon = GameObject.Find("BalloonHoleDanger");
			break;
		case DangerType.Slope:
			balloon = GameObject.Find("BalloonSlopeDanger");
			break;
		case DangerType.Curve:
			balloon = GameObject.Find("BalloonCurveDanger");
			break;
		case DangerType.Generico:
			balloon = GameObject.Find("BalloonGenericDanger");
			break;
		}
		guitext = (GUITexture)balloon.GetComponent(typeof(GUITexture));
	}

	void OnTriggerEnter (Collider col)
	{
		// elapsedTime 0 means idle; setting it to 1 starts the frame count and blocks re-entry
		// until the reset.
		if (col.gameObject == pl && elapsedTime == 0) {
			guitext.enabled = true;
			audio.Play();
			elapsedTime = 1;
		}
	}

	void Update ()
	{
		if (elapsedTime > 0) {
			elapsedTime = elapsedTime + 1;
			// The balloon hides when the count is within one of messageTime, which is frames 49 to
			// 51 with the default 50.
			if (elapsedTime == messageTime || elapsedTime == messageTime + 1 || elapsedTime == messageTime - 1) {
				guitext.enabled = false;
			}
			// Counts are frames, not seconds: with resetTime 500 at 60 fps the trigger rearms
			// after about 8 seconds.
			if (elapsedTime > resetTime) {
				guitext.enabled = false;
				elapsedTime = 0;
			}
		}
	}

	void Reset ()
	{
		if (collider == null) {
			// Reset runs when the component is added or reset in the editor; it makes sure a
			// collider exists and acts as a trigger.
			gameObject.AddComponent(typeof(BoxCollider));
		}
		collider.isTrigger = true;
	}

	void Main ()
	{
	}
}
