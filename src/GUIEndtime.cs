/*
 * Adjusts an end-time GUIText for iPad or fourthGen devices at start. It swaps in the iPad font
 * and material and shifts the text's pixel offset down, by 18 on iPad or 16 on fourthGen. On other
 * devices, the inspector settings are kept.
 */
using System;
using UnityEngine;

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
		if (!guiText)
		{
			Debug.Log("This timer requires a GUIText component");
			enabled = false;
		}
		else
		{
			// The iPad check comes first, so a device that is also flagged fourthGen gets the -18
			// offset.
			if (GameController.oniPad)
			{
				guiText.font = iPadfont;
				guiText.material = iPadfontmat;
				// pixelOffset is a struct, so it is copied, edited and written back.
				Vector2 pixelOffset = guiText.pixelOffset;
				pixelOffset.y = -18;
				guiText.pixelOffset = pixelOffset;
			}
			else if(GameController.fourthGen)
			{
				guiText.font = iPadfont;
				guiText.material = iPadfontmat;
				Vector2 pixelOffset = guiText.pixelOffset;
				pixelOffset.y = -16;
				guiText.pixelOffset = pixelOffset;
			}
		}
	}

	public virtual void Main()
	{}
}
