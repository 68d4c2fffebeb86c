using System;
using UnityEngine;
using Boo.Lang.Runtime;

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
