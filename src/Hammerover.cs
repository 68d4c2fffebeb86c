/*
 * Pushes the body to the right with a large force on Awake, then adds a smaller push every 10000
 * Update frames.
 */
using System;
using UnityEngine;

[Serializable]
public class Hammerover : MonoBehaviour
{
	private int counter;

	public virtual void Awake()
	{
		rigidbody.AddForce(Vector3.right * 100000f);
	}

	public virtual void Update()
	{
		counter++;
		if (counter == 10000)
		{
			rigidbody.AddForce(Vector3.right * 25000f);
			counter = 0;
		}
	}

	public virtual void Main()
	{
	}
}
