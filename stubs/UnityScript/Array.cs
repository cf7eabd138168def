// Stand-in for UnityScript's Array (UnityScript.Lang): the growable object list TextLibrary builds.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items;
		public Array(params object[] values) { items = new List<object>(values); }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public void Clear() { items.Clear(); }
	}
}
