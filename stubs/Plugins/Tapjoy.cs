// Stand-in for the Tapjoy ads plug-in (no ads): only the banner removal the game calls.
using UnityEngine;

public static class TapjoyAndroid
{
	public static bool bannerDestroyed;

	public static void destroyBanner()
	{
		bannerDestroyed = true;
		Debug.Log("TapjoyAndroid: banner destroyed");
	}
}
