/*
 * Sums a difficulty's per-level progress saved in PlayerPrefs and otherwise passes every request
 * straight on to GameCenterService. The id fields are static and writable, so all callers share
 * one set and a value changed anywhere is seen everywhere. None of the instance methods keeps
 * state of its own.
 */
using System;
using UnityEngine;

// The game's bridge to Game Center: the leaderboard and achievement ids, the totals it reports, and the
// calls it hands on to the Game Center service.
[Serializable()]
public class GameCenterWrapper : MonoBehaviour
{
	/// <summary>
	/// Static and not readonly: every user of the class reads the same string, and a value assigned
	/// at run time replaces it for all of them.
	/// </summary>
	public static string ldbrd_HighScore = "HighScore";
	public static string achvmnt_6Levels = "6Levels";
	public static string achvmnt_12Levels = "12Levels";
	public static string achvmnt_24Levels = "24Levels";
	public static string achvmnt_48Levels = "48Levels";
	public static string achvmnt_6Trophies = "6Trophies";
	public static string achvmnt_12Trophies = "12Trophies";
	public static string achvmnt_24Trophies = "24Trophies";
	public static string achvmnt_48Trophies = "48Trophies";
	public static string achvmnt_30Stars = "30Stars";
	public static string achvmnt_60Stars = "60Stars";
	public static string achvmnt_120Stars = "120Stars";
	public static string achvmnt_240Stars = "240Stars";
	public static string achvmnt_Score1MPoints = "Score1MPoints";
	public static string achvmnt_Score2MPoints = "Score2MPoints";
	public static string achvmnt_Score4MPoints = "Score4MPoints";
	public static string achvmnt_Score6MPoints = "Score6MPoints";
	public static string achvmnt_Score8MPoints = "Score8MPoints";
	public static string achvmnt_Score10MPoints = "Score10MPoints";
	public static string achvmnt_Score12MPoints = "Score12MPoints";
	public static string achvmnt_20Deaths = "20Deaths";
	public static string achvmnt_40Deaths = "40Deaths";
	public static string achvmnt_80Deaths = "80Deaths";
	public static string achvmnt_160Deaths = "160Deaths";
	public static string achvmnt_100ElectricDeaths = "100ElectricDeaths";
	public static string achvmnt_100ThornDeaths = "100ThornDeaths";
	public static string achvmnt_100MimicDeaths = "100MimicDeaths";
	public static string achvmnt_100SawDeaths = "100SawDeaths";

	// Totals of one difficulty's saved levels: [0] score, [1] trophies, [2] stars, [3] levels finished,
	// [4] time, [5] deaths, [6] jumps. Deaths are counted for the whole game, so only "Kids" carries them
	// and the sum over the difficulties counts each death once.
	public static int[] getLevelsInformation(string difficultyName, int levelCount) {
		// The slots start at 0, so a difficulty with no saved levels, or a levelCount of 0 or
		// less, gives all zeros, apart from the deaths read for "Kids".
		int[] info = new int[7];
		// The difficulty name is joined to the field name with no dot between them: for "Kids" and
		// level 3, the score key is "levelsInformation.KidsScore.3".
		string key = "levelsInformation." + difficultyName;
		// Levels are numbered from 1 to levelCount inclusive, and a level that was never saved
		// reads as 0 in every field.
		for (int i = 1; i <= levelCount; i++) {
			int score = PlayerPrefs.GetInt(key + "Score." + i, 0);
			info[0] += score;
			info[1] += PlayerPrefs.GetInt(key + "Trofeu." + i, 0);
			info[2] += PlayerPrefs.GetInt(key + "Stars." + i, 0);
			// A level counts as finished only when its saved score is above 0, so a level saved
			// with a score of 0 adds nothing to slot 3.
			if (score > 0) info[3]++;
			info[4] += PlayerPrefs.GetInt(key + "Time." + i, 0);
			info[6] += PlayerPrefs.GetInt(key + "Jumps." + i, 0);
		}
		// The comparison is exact and case-sensitive, so "kids" gets no deaths.
		if (difficultyName == "Kids") info[5] = PlayerPrefs.GetInt("PetItOut.totalDeaths", 0);
		return info;
	}

	public virtual void checkAuthentication() {
		// Authenticate is requested only while the player is not yet authenticated; otherwise the
		// call does nothing.
		if (!GameCenterService.IsAuthenticated) GameCenterService.Authenticate();
	}

	public virtual bool isPlayerAuthenticated() {
		return GameCenterService.IsAuthenticated;
	}

	public virtual void postScore(int score, string leaderboardId) {
		GameCenterService.ReportScore(score, leaderboardId);
	}

	public virtual void postAchievement(float percentComplete, string achievementId) {
		// The parameters arrive as (percent, id) but are handed to the service as (id, percent).
		GameCenterService.ReportAchievement(achievementId, percentComplete);
	}

	public virtual void showScores() {
		// Passes null rather than a leaderboard id; showScoresByID is the variant that names one.
		GameCenterService.ShowLeaderboard(null);
	}

	public virtual void showScoresByID(string leaderboardId) {
		GameCenterService.ShowLeaderboard(leaderboardId);
	}

	public virtual void showAchievements() {
		GameCenterService.ShowAchievements();
	}
}
