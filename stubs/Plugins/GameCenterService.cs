// Stand-in for the Game Center service (no network): the sign-in state, only a test signs in; the scores and achievements reported are kept, what it is asked to show is logged.
using System.Collections.Generic;
using UnityEngine;

public static class GameCenterService
{
	public static bool IsAuthenticated { get; private set; }
	public static readonly List<(string leaderboardId, long score)> Scores = new List<(string, long)>();
	public static readonly List<(string id, float percent)> Achievements = new List<(string, float)>();

	// Test hook only: stands for a player who signed in.
	public static void TestSetAuthenticated(bool value) { IsAuthenticated = value; }

	public static void Authenticate()
	{
		Debug.Log("GameCenter: authentication requested, " + (IsAuthenticated ? "signed in" : "not signed in"));
	}

	public static void ReportScore(long score, string leaderboardId)
	{
		if (Refused("score " + score + " on " + leaderboardId)) return;
		Scores.Add((leaderboardId, score));
	}

	public static void ReportAchievement(string id, float percent)
	{
		if (Refused("achievement " + id + " " + percent + "%")) return;
		Achievements.Add((id, percent));
	}

	public static void ShowLeaderboard(string idOrNull)
	{
		Debug.Log("GameCenter: show leaderboard " + (idOrNull ?? "(all)"));
	}

	public static void ShowAchievements() { Debug.Log("GameCenter: show achievements"); }

	static bool Refused(string report)
	{
		Debug.Log("GameCenter: " + (IsAuthenticated ? "reported " : "not signed in, dropped ") + report);
		return !IsAuthenticated;
	}
}
