/*
 * Leaves the splash screen for the main menu when clicked.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
	public AllMenus allMenus;
	
	public void OnClicked()
	{
		if (allMenus.state == MenuState.SPLASH)
			allMenus.SwitchToMain();
	}
}
