// Stand-in for the Facebook plug-in (no sign-in service): a session only a test opens, the calls logged, the posts kept; post results come on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class FacebookAndroid
{
	static bool sessionValid;

	// Test hook only: stands for a user who logged in.
	public static void TestSetSessionValid(bool value) { sessionValid = value; }

	public static void init(string appId) { Debug.Log("FacebookAndroid: init " + appId); }

	public static bool isSessionValid() { return sessionValid; }

	public static void login() { Debug.Log("FacebookAndroid: login dialog shown"); }

	public static void logout()
	{
		sessionValid = false;
		Debug.Log("FacebookAndroid: logged out");
	}
}

public class Facebook
{
	public static Facebook instance { get; } = new Facebook();
	public readonly List<string> posts = new List<string>();

	public void postMessage(string message, Action<string, object> completionHandler)
	{
		string error = FacebookAndroid.isSessionValid() ? null : "no valid session: log in first";
		if (error == null) posts.Add(message);
		Debug.Log("Facebook: " + (error == null ? "posted: " : "not posted (" + error + "): ") + message);
		PluginDispatcher.Later(() => completionHandler?.Invoke(error, error == null ? message : null));
	}
}
