/*
 * Keeps the device screen from dimming while this scene runs.
 */
using UnityEngine;
 
public class LogoScreen2 : MonoBehaviour
{
	public void Awake()
	{
        iPhoneSettings.screenCanDarken = false;
    }
}
