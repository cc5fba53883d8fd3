// Stand-in for Unity's Application, Debug and editor/device info (plain, not the real engine): scenes are builders the host registers by name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android }
	public enum DeviceType { Handheld, Desktop }

	public static class Application
	{
		static List<string> names = new List<string>(), extra = new List<string>();
		static List<Action> builders = new List<Action>();
		static List<KeyValuePair<Func<string, bool>, Action<string>>> families = new List<KeyValuePair<Func<string, bool>, Action<string>>>();
		static string pending;

		/// <summary>
		/// Always Android and never the editor here, whatever machine runs the code; Unity reports
		/// the platform it actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get; private set; } = "";
		public static int loadedLevel { get; private set; }

		// Host side. A name registered again gets the new builder; later families win over earlier ones.
		public static void RegisterScene(string name, Action build)
		{
			int i = names.IndexOf(name);
			if (i >= 0) builders[i] = build;
			else { names.Add(name); builders.Add(build); }
		}
		public static void RegisterScenes(Func<string, bool> matches, Action<string> build)
		{
			families.Add(new KeyValuePair<Func<string, bool>, Action<string>>(matches, build));
		}

		static Action Builder(string name)
		{
			int i = names.IndexOf(name);
			if (i >= 0) return builders[i];
			for (int k = families.Count - 1; k >= 0; k--)
				if (families[k].Key(name)) { Action<string> b = families[k].Value; return () => b(name); }
			return null;
		}

		public static void LoadLevel(string name)
		{
			if (name != null && Builder(name) != null) pending = name;
			else Debug.LogError("Level '" + name + "' cannot be loaded: no such scene is registered.");
		}
		// Indexes: registered names in order, then the family names in the order they were first loaded.
		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < names.Count) pending = names[index];
			else if (index >= names.Count && index < names.Count + extra.Count) pending = extra[index - names.Count];
			else Debug.LogError("Level " + index + " cannot be loaded: no such scene is registered.");
		}

		internal static void LoadPending()
		{
			if (pending == null) return;
			string name = pending;
			pending = null;
			Action build = Builder(name);
			if (!names.Contains(name) && !extra.Contains(name)) extra.Add(name);
			loadedLevelName = name;
			loadedLevel = names.Contains(name) ? names.IndexOf(name) : names.Count + extra.IndexOf(name);
			Engine.Load(build, loadedLevel);
		}
		internal static void Reset() { pending = null; loadedLevelName = ""; loadedLevel = 0; extra.Clear(); }

		/// <summary>
		/// Only printed to the console here; Unity hands the address to the system, which opens it
		/// in the browser or the matching app.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class SystemInfo
	{
		public static DeviceType deviceType { get { return DeviceType.Handheld; } }
		public static string deviceModel { get { return "Android handheld"; } }
	}

	// Editor-only drawing: never shown here.
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
