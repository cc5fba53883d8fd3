// Stand-in for Unity's immediate-mode GUI (plain, not the real engine): nothing is drawn; the text that labels and boxes show each frame is recorded for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold }

	public class GUIStyle
	{
		public Font font;
		public FontStyle fontStyle;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle(), textArea = new GUIStyle();
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		static GUISkin current;
		public static GUISkin skin { get => current ??= new GUISkin(); set => current = value; }

		// Host side: the texts Label/Box drew in the last OnGUI pass, and the text typed into text fields (null: none).
		public static List<string> drawnText = new List<string>();
		public static string typedText;

		public static void Reset() { current = null; drawnText.Clear(); typedText = null; }
		public static void BeginFrame() => drawnText.Clear();
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) => GUI.drawnText.Add(text ?? "");
		public static void Label(Texture image, params GUILayoutOption[] options) { if (image is not null) GUI.drawnText.Add("[" + image.name + "]"); }
		public static void Box(string text, params GUILayoutOption[] options) => GUI.drawnText.Add(text ?? "");

		public static string TextField(string text, int maxLength, params GUILayoutOption[] options)
		{
			var t = GUI.typedText;
			return t is null ? text : t.Length > maxLength ? t.Substring(0, maxLength) : t;
		}

		// Layout only: nothing to do without a screen.
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
		public static void EndScrollView() { }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption Height(float height) => new GUILayoutOption();
	}
}
