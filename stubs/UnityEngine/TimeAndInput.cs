// Stand-in for Unity's Time and Input (plain, not the real engine): the clock the frame loop advances, and input state the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double t, rt, ft, lvl;
		internal static float dt, fdt = 0.02f, scale = 1f;
		internal static bool inFixed;
		public static float deltaTime { get { return inFixed ? fdt : dt; } }
		public static float fixedDeltaTime { get { return fdt; } set { fdt = value; } }
		public static float fixedTime { get { return (float)ft; } }
		public static float time { get { return (float)(inFixed ? ft : t); } }
		public static float realtimeSinceStartup { get { return (float)rt; } }
		public static float timeSinceLevelLoad { get { return (float)(t - lvl); } }
		public static float timeScale { get { return scale; } set { scale = value; } }
		internal static void Reset() { t = rt = ft = lvl = 0; dt = 0; fdt = 0.02f; scale = 1f; inFixed = false; }
	}

	public struct Touch
	{
		Vector2 at;
		public Touch(Vector2 position) { at = position; }
		public Vector2 position { get { return at; } }
	}

	public static class Input
	{
		static Vector3 mouse;
		static HashSet<string> buttons = new HashSet<string>(), buttonsDown = new HashSet<string>();
		static HashSet<string> keys = new HashSet<string>(), keysDown = new HashSet<string>();
		static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// A button name that was never set gives false here, where Unity throws an
		/// ArgumentException for a name not set up in its input settings.
		/// </summary>
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		// Host side: state holds until changed; a press counts as "down" during the next frame only.
		public static void SetMousePosition(Vector3 p) { mouse = p; }
		public static void SetButton(string name, bool down) { Set(buttons, buttonsDown, name, down); }
		public static void SetKey(string name, bool down) { Set(keys, keysDown, name, down); }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches ?? new Touch[0]; }
		static void Set(HashSet<string> held, HashSet<string> pressed, string name, bool down)
		{
			if (!down) held.Remove(name);
			else if (held.Add(name)) pressed.Add(name);
		}

		internal static void EndFrame() { buttonsDown.Clear(); keysDown.Clear(); }
		internal static void Reset()
		{
			mouse = Vector3.zero;
			buttons.Clear(); buttonsDown.Clear(); keys.Clear(); keysDown.Clear();
			touches = new Touch[0];
		}
	}
}
