// Stand-in for the Boo and UnityScript runtime helpers that the decompiled UnityScript files call,
// and for the MyTools namespace that two files import without using any of its types.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>UnityScript's string + anything.</summary>
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		/// <summary>UnityScript's implicit cast: the value itself when it already has the type, else a conversion.</summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType);
		}
	}
}

namespace UnityScript.Lang
{
	/// <summary>UnityScript's growable Array.</summary>
	public class Array : CollectionBase
	{
		public object this[int index] { get { return List[index]; } set { List[index] = value; } }
		public int length { get { return Count; } }
		public void Add(object value) { List.Add(value); }
		public int Push(object value) { List.Add(value); return Count; }
		public void Remove(object value) { List.Remove(value); }
	}
}

namespace MyTools
{
	/// <summary>The maker's tools library is not here; nothing in the files uses its types.</summary>
	static class Placeholder { }
}
