/*
 * Pulses the light's range between about 5 and 25, growing and then shrinking by 25 units per
 * second.
 */
using System;
using UnityEngine;

[Serializable]
public class LightFire : MonoBehaviour
{
	private int ldirection;

	public virtual void Update()
	{
		if (light.range < 25 && ldirection == 0)
		{
			light.range = light.range + 25 * Time.deltaTime;
		}
		else
		{
			ldirection = 1;
		}
		if (light.range > 5 && ldirection == 1)
		{
			light.range = light.range - 25 * Time.deltaTime;
		}
		else
		{
			ldirection = 0;
		}
	}

	public virtual void Main()
	{
	}
}
