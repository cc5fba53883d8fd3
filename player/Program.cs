// The start program: the host's part of the engine. It registers the scenes, loads "Preloader", runs the frames and
// feeds the typed commands (one a line) to the game; it prints the scene loads and the text OnGUI draws.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	static string drawn = "", scene = "";

	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("Preloader");
		Step();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (a[0] == "quit") break;
			try { Command(a); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("? " + line.Trim()); }
		}
	}

	static void Command(string[] a)
	{
		switch (a[0])
		{
			case "tap": Tap(a[1]); break;
			case "drag": Drag(Num(a[1]), Num(a[2]), Num(a[3]), Num(a[4])); break;
			case "key":
				Input.SetKey(a[1], true);
				Step();
				Input.SetKey(a[1], false);
				Step();
				break;
			case "wait": Run(Num(a[1])); break;
			case "send":
				GameObject target = GameObject.Find(a[1]);
				if (!target) Console.WriteLine("send: no live object " + a[1]);
				else if (a.Length > 3) target.SendMessage(a[2], string.Join(" ", a, 3, a.Length - 3));
				else target.SendMessage(a[2]);
				Step();
				break;
			default: Console.WriteLine("? commands: tap NAME, drag X1 Y1 X2 Y2, key K, wait SECONDS, send OBJECT METHOD ARG, quit"); break;
		}
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// Press and release "Click" over the live object of that name, at its centre as the camera that sees it projects
	// it: a button (OnClicked) through the UI camera, which the Toucher casts from, anything else through the main
	// camera first; of several such objects, the one nearest its camera.
	public static void Tap(string name)
	{
		Vector3 best = default;
		float depth = float.MaxValue;
		GameObject ui = GameObject.Find("CameraUI");
		Camera uiCam = ui ? ui.GetComponent<Camera>() : null;
		foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
		{
			if (c.gameObject.name != name) continue;
			bool button = Array.Exists(c.gameObject.GetComponentsInChildren<MonoBehaviour>(), b => b.gameObject == c.gameObject
				&& b.GetType().GetMethod("OnClicked", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null);
			foreach (Camera cam in button ? new[] { uiCam, Camera.main } : new[] { Camera.main, uiCam })
			{
				if (!cam) continue;
				Vector3 p = cam.WorldToScreenPoint(c.transform.position);
				if (p.z <= 0 || p.x < 0 || p.x > Screen.width || p.y < 0 || p.y > Screen.height) continue;
				if (p.z < depth) { best = p; depth = p.z; }
				break;
			}
		}
		if (depth == float.MaxValue) { Console.WriteLine("tap: no " + name + " in view"); return; }
		best.z = 0;
		Input.SetMousePosition(best);
		Input.SetButton("Click", true);
		Step();
		Step();
		Input.SetButton("Click", false);
		Run(0.1f);
	}

	// Press at (x1, y1), move there in steps to (x2, y2), release (screen pixels, y up).
	public static void Drag(float x1, float y1, float x2, float y2)
	{
		Input.SetMousePosition(new Vector3(x1, y1, 0));
		Input.SetButton("Click", true);
		Step();
		for (int i = 1; i <= 5; i++)
		{
			Input.SetMousePosition(new Vector3(x1 + (x2 - x1) * i / 5, y1 + (y2 - y1) * i / 5, 0));
			Step();
		}
		Input.SetButton("Click", false);
		Run(0.1f);
	}

	static void Run(float seconds)
	{
		for (int n = (int)Math.Round(seconds / Engine.FrameStep); n > 0; n--) Step();
	}

	static void Step()
	{
		Engine.Frame();
		if (Application.loadedLevelName != scene) Console.WriteLine("== scene " + (scene = Application.loadedLevelName));
		string text = string.Join(" | ", GUI.drawnText.FindAll(s => s.Length > 0));
		if (text != drawn) Console.WriteLine("GUI: " + ((drawn = text).Length > 0 ? text : "(nothing)"));
	}
}
