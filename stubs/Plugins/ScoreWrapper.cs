// Stand-in for the online score service's client and the store's saved-transaction list: posts are queued, then handed to the service, which keeps and logs them.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScoreWrapper : MonoBehaviour
{
	public static readonly List<string> service = new List<string>(); // what the score service received
	public int postMode;
	public List<string> queued = new List<string>();

	// Ids of the purchases made and kept, comma-separated; empty when none.
	public static string getStoreKitSavedTransactions() { return string.Join(",", GoogleIAB.owned); }

	public void clearData() { queued.Clear(); }

	public void setPostMode(int mode) { postMode = mode; }

	public IEnumerator postScore(float score, string leaderboardId, int jumps, int deaths, int stars, int trophies, string gameName)
	{
		queued.Add("score " + score + " on " + leaderboardId + " (jumps " + jumps + ", deaths " + deaths + ", stars " + stars + ", trophies " + trophies + ")");
		yield break;
	}

	public IEnumerator postAchievement(float percentComplete, string achievementId, string gameName)
	{
		queued.Add("achievement " + achievementId + " " + percentComplete + "%");
		yield break;
	}

	public IEnumerator postAllData(string gameName)
	{
		foreach (string post in queued)
		{
			service.Add(gameName + ": " + post);
			Debug.Log("ScoreService (mode " + postMode + "): " + gameName + ": " + post);
		}
		queued.Clear();
		yield break;
	}
}
