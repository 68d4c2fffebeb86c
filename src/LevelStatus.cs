/*
 * Holds the static itemsNeeded count, default 10; its methods do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelStatus : MonoBehaviour
{
	public static int itemsNeeded = 10;

	public virtual void Awake ()
	{
	}

	public virtual void LevelCompleted ()
	{
	}

	void Main ()
	{
	}
}
