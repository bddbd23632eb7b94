// Stand-in for Unity's script runtime (Boo.Lang.Runtime.RuntimeServices and UnityScript.Lang's
// Array, Extensions and UnityBuiltins), which the scripts converted from UnityScript call.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// UnityScript's "+" with a string on one side: the other side's text is appended.
		public static string op_Addition(string a, object b) => a + Text(b);
		public static string op_Addition(string a, string b) => a + b;

		static string Text(object o) => o is float f ? f.ToString(System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture);

		// Numbers compare by value whatever their boxed type; the rest by Equals.
		public static bool EqualityOperator(object a, object b)
		{
			if (a == null || b == null) return a == b;
			if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
			return a.Equals(b);
		}

		static bool IsNumber(object o) => o is int || o is float || o is double || o is long || o is short || o is byte;

		public static int UnboxInt32(object o) => Convert.ToInt32(o);
		public static float UnboxSingle(object o) => Convert.ToSingle(o);
	}
}

namespace UnityScript.Lang
{
	/// <summary>UnityScript's dynamic Array: a list of objects with a JavaScript-like length.</summary>
	public class Array : CollectionBase
	{
		public Array() { }

		// new Array(n): n empty slots.
		public Array(int capacity)
		{
			for (int i = 0; i < capacity; i++) InnerList.Add(null);
		}

		public Array(params object[] items) => InnerList.AddRange(items);

		public int length => InnerList.Count;

		public object this[int index]
		{
			get => InnerList[index];
			set => InnerList[index] = value;
		}

		public void Add(object value) => InnerList.Add(value);
	}

	public static class Extensions
	{
		public static int get_length(System.Array a) => a.Length;
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string s) => int.Parse(s);
		public static int parseInt(float f) => (int)f;
	}
}
