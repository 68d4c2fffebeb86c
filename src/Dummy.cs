/*
 * Immediately loads the level scene chosen by GameController's static level and world values. This
 * requires an object named GameControllerObj to be in the scene.
 */
using System;
using UnityEngine;

[Serializable]
public class Dummy : MonoBehaviour
{
	private GameController osc;

	public Dummy()
	{}

	public virtual void Awake()
	{
		osc = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
		// One-character levels are zero-padded. Level 5 gives "Level05_" and level 12 gives
		// "Level12_", each followed by WorldStrings[ActualWorld].
		if (GameController.ActualLevel.ToString().Length == 1)
			Application.LoadLevel("Level0" + GameController.ActualLevel.ToString() + "_" + GameController.WorldStrings[GameController.ActualWorld]);
		else
			Application.LoadLevel("Level" + GameController.ActualLevel.ToString() + "_" + GameController.WorldStrings[GameController.ActualWorld]);
	}

	public virtual void Main()
	{}
}
