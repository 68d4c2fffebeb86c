using System;
using UnityEngine;
using Boo.Lang.Runtime;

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
