using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start program does, on a clean engine and empty saved progress.
static class Game
{
	public static void Load(string scene)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GoogleIAB.TestReset();
		Scenes.Register();
		Application.LoadLevel(scene);
		Engine.Frame();   // the load itself, at the end of the frame
		Engine.Frame();   // the scene's first frame
	}

	// Runs frames until the scene is loaded (or the time is up), recording the scenes passed.
	public static List<string> RunUntil(string scene, float seconds = 5)
	{
		var seen = new List<string>();
		for (float t = 0; t < seconds && Application.loadedLevelName != scene; t += Engine.FrameStep)
		{
			Engine.Frame();
			if (seen.Count == 0 || seen[seen.Count - 1] != Application.loadedLevelName) seen.Add(Application.loadedLevelName);
		}
		return seen;
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
