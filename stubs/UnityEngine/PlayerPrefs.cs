// Stand-in for Unity's PlayerPrefs (plain, not the real engine): saved in a text file, $BUBBLEFLY_PREFS or PlayerPrefs.txt in the working directory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string path;

		// Drops what was loaded: the next call reads the file again (and the path from the environment).
		public static void Reload() => prefs = null;

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void DeleteAll() { Prefs.Clear(); Write(); }

		static void Set(string key, object value)
		{
			if (Prefs.TryGetValue(key, out var old) && old.Equals(value)) return;
			prefs[key] = value;
			Write();
		}

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				path = Environment.GetEnvironmentVariable("BUBBLEFLY_PREFS");
				if (string.IsNullOrEmpty(path)) path = "PlayerPrefs.txt";
				prefs = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (var line in File.ReadAllLines(path))
					{
						// A line is: type (i or f), tab, escaped key, tab, value.
						var p = line.Split('\t');
						if (p.Length != 3) continue;
						var key = Unescape(p[1]);
						if (p[0] == "i" && int.TryParse(p[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) prefs[key] = i;
						else if (p[0] == "f" && float.TryParse(p[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) prefs[key] = f;
					}
				return prefs;
			}
		}

		static void Write() => File.WriteAllLines(path, prefs.Select(kv =>
			(kv.Value is int ? "i\t" : "f\t") + Escape(kv.Key) + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

		static string Unescape(string s)
		{
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
					c = s[++i] switch { 't' => '\t', 'n' => '\n', 'r' => '\r', var x => x };
				b.Append(c);
			}
			return b.ToString();
		}
	}
}
