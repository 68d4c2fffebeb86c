/*
 * Loads the "mainscreen" scene as soon as it wakes.
 */
using System;
using UnityEngine;

[Serializable]
public class DummyMenu : MonoBehaviour
{
	public DummyMenu()
	{}

	public virtual void Awake()
	{
		Application.LoadLevel("mainscreen");
	}

	public virtual void Main()
	{}
}
