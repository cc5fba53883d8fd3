// Stand-in for the Twitter plug-in (no sign-in service): a logged-in flag only a test sets, the calls logged, the posts kept.
using System.Collections.Generic;
using UnityEngine;

public static class TwitterAndroid
{
	static bool loggedIn;
	public static readonly List<string> posts = new List<string>();

	// Test hook only: stands for a user who signed in.
	public static void TestSetLoggedIn(bool value) { loggedIn = value; }

	public static void init(string consumerKey, string consumerSecret) { Debug.Log("TwitterAndroid: init"); }

	public static bool isLoggedIn() { return loggedIn; }

	public static void showLoginDialog() { Debug.Log("TwitterAndroid: login dialog shown"); }

	public static void postUpdate(string update)
	{
		if (!loggedIn)
		{
			Debug.Log("TwitterAndroid: not logged in, not posted: " + update);
			return;
		}
		posts.Add(update);
		Debug.Log("TwitterAndroid: posted: " + update);
	}

	public static void logout()
	{
		loggedIn = false;
		Debug.Log("TwitterAndroid: logged out");
	}
}
