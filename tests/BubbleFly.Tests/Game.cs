using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start program does, on a clean engine and empty saved progress.
static class Game
{
	static Dictionary<FieldInfo, object> statics;

	// The game's static fields as a fresh start has them, so that no test sees what another left there.
	static void ResetStatics()
	{
		if (statics == null)
		{
			statics = new Dictionary<FieldInfo, object>();
			foreach (System.Type type in typeof(GameplayInfo).Assembly.GetTypes())
			{
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) statics[f] = f.GetValue(null);
			}
		}
		foreach (var pair in statics) pair.Key.SetValue(null, pair.Value);
	}

	public static void Load(string scene)
	{
		Engine.Reset();
		ResetStatics();
		PlayerPrefs.DeleteAll();
		GoogleIAB.TestReset();
		GameCenterService.TestSetAuthenticated(false);
		TwitterAndroid.TestSetLoggedIn(false);
		FacebookAndroid.TestSetSessionValid(false);
		MediaPlayerBinding.TestReset();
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

	// The main menu after the boot, as the start program reaches it (optionally with every level open).
	public static AllMenus MainMenu(bool everythingOpen = false)
	{
		Load("Preloader");
		if (everythingOpen) PlayerPrefs.SetInt("PetItOut.everythingOpen", 1);
		RunUntil("MainMenu");
		Engine.Run(1);
		return Find<AllMenus>("AllMenus");
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
