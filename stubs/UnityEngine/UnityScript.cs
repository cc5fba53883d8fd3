// Stand-in for the Boo/UnityScript runtime that converted UnityScript code calls (plain, not the real library): string joining, parseInt, the dynamic Array.
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
		// An enum gives its name, null gives "", numbers are written with the invariant culture.
		public static string op_Addition(string lhs, object rhs) => lhs + System.Convert.ToString(rhs, CultureInfo.InvariantCulture);
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value, CultureInfo.InvariantCulture);
	}

	public class Array
	{
		List<object> items = new List<object>();

		public int length
		{
			get => items.Count;
			set { if (value < items.Count) items.RemoveRange(value, items.Count - value); else while (items.Count < value) items.Add(null); }
		}
		public object this[int index] { get => items[index]; set => items[index] = value; }
		public int Push(object value) { items.Add(value); return items.Count; }
	}
}
