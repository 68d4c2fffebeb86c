/*
 * Loads the "tutorial" scene as soon as it wakes.
 */
using System;
using UnityEngine;

[Serializable]
public class DummyTutorial : MonoBehaviour
{
	public DummyTutorial()
	{}

	public virtual void Awake()
	{
		Application.LoadLevel("tutorial");
	}

	public virtual void Main()
	{}
}
