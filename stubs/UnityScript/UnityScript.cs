// Stand-in for the UnityScript runtime's Array that the UnityScript files use.
using System.Collections;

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

