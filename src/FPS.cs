/*
 * Refreshes a GUIText every updateInterval seconds with the player's standing for the current
 * track. The text shows either the challenge line, the player's ranked position with an English
 * ordinal suffix, or a not-ranked line, all taken from GameController's static fields.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUIText))]
public class FPS : MonoBehaviour
{
	public float updateInterval;

	private GameController o_script;

	private float accum;

	private int frames;

	private float timeleft;
	
	private string OrdStr;

	public Color FPSColor;

	public FPS()
	{
		updateInterval = 0.5f;
		FPSColor = new Color(1f, 1f, 1f, 0);
	}

	public virtual void Start()
	{
		if (!guiText)
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
		}
		else
		{
			o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
			timeleft = updateInterval;
			// FPSColor starts with zero alpha, so the text stays invisible unless the color is
			// changed in the inspector.
			guiText.material.color = FPSColor;
		}
	}

	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		// The text is rebuilt only when the countdown reaches zero, which is every 0.5 s by
		// default.
		if (!(timeleft > 0))
		{
			if (GameController.OFLoggedIn && GameController.PlayerRank > 0)
			{
				string myStr = GameController.PlayerRank.ToString();
				string lastDigit = myStr.Substring(myStr.Length - 1, 1);
				int lastDigitValue = int.Parse(lastDigit);
				
				// Numbers ending in 11, 12 or 13 take "th". For example, 112 gives "th", while 22
				// gives "nd" from its last digit 2.
				if (myStr.Length > 1)
				{
					string lastTwoDigits = myStr.Substring(myStr.Length - 2, 2);
					if (int.Parse(lastTwoDigits) < 11 || int.Parse(lastTwoDigits) > 13) 
					{
						switch(lastDigitValue) {
							case 1: OrdStr = "st"; break;
							case 2: OrdStr = "nd"; break;
							case 3: OrdStr = "rd"; break;
							default: OrdStr = "th"; break;
						}
					}
					else  OrdStr = "th";
				}
				else {
					// Single-digit ranks use the last digit alone, so 3 gives "rd".
					switch(lastDigitValue) {
						case 1: OrdStr = "st"; break;
						case 2: OrdStr = "nd"; break;
						case 3: OrdStr = "rd"; break;
						default: OrdStr = "th"; break;
					}
				}
			}
	
			// An active challenge takes priority over the rank line, and a rank of zero or less
			// shows the not-ranked line.
			if (GameController.ChallengeActive)
				guiText.text = GameController.ChallengeSender + " vs " + GameController.OFplayername + " time to beat: " + PlayerPrefs.GetString("IncomingChallengeTime");
			else if(GameController.PlayerRank > 0)
				guiText.text = "Your rank: " + GameController.PlayerRank + OrdStr + " Your best: " + GameController.PlayerScore + " WR: " + GameController.firstOnActualTrackScore;
			else
				guiText.text = "Your rank: Not ranked  WR: " + GameController.firstOnActualTrackScore;
			// Restarting the countdown here sets the pace of the next refresh.
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}

	public virtual void Main()
	{}
}
