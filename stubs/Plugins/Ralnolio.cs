// Stand-in for the Ralnolio challenge SDK (no service): records and logs the events and calls it is given.
using System.Collections.Generic;
using UnityEngine;

public static class Ralnolio
{
	public static readonly List<string> calls = new List<string>();

	static void Record(string call)
	{
		calls.Add(call);
		Debug.Log("Ralnolio: " + call);
	}

	public static void ChallengeWithEventNameAndParams(string eventName, string parameters)
	{
		Record("ChallengeWithEventNameAndParams(" + eventName + ", " + parameters + ")");
	}

	public static void DisableSound() { Record("DisableSound()"); }
	public static void EnableSound() { Record("EnableSound()"); }
	public static void HideGameButton() { Record("HideGameButton()"); }
	public static void HideMenuButton() { Record("HideMenuButton()"); }
	public static void ShowChallengeResults() { Record("ShowChallengeResults()"); }
	public static void ShowGameButton(string a, string b) { Record("ShowGameButton(" + a + ", " + b + ")"); }
}
