using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
[RequireComponent(typeof(GUIText))]
public class GUIEndtime : MonoBehaviour
{
	public Font iPadfont;

	public Material iPadfontmat;

	private GameController o_script;

	public GUIEndtime()
	{}

	public virtual void Start()
	{
		o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
		if (!(bool)guiText)
		{
			Debug.Log((object)"This timer requires a GUIText component");
			enabled = false;
		}
		else
		{
			if (GameController.oniPad)
			{
				guiText.font = iPadfont;
				guiText.material = iPadfontmat;
				int y;
				Vector2 pixelOffset;
				pixelOffset = guiText.pixelOffset;
				y = -18;
				pixelOffset.y = y;
				guiText.pixelOffset = pixelOffset;
			}
			else if(GameController.fourthGen)
			{
				guiText.font = iPadfont;
				guiText.material = iPadfontmat;
				int y1;
				Vector2 pixelOffset;
				pixelOffset = guiText.pixelOffset;
				y1 = -16;
				pixelOffset.y = y1;
				guiText.pixelOffset = pixelOffset;
			}
		}
	}

	public virtual void Main()
	{}
}
