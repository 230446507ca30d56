// Stands in for Unity: UnityScript's dynamic Array (UnityScript.Lang), only the members that the game's
// scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();

		public int length { get { return items.Count; } }

		// A set at the end grows the array.
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public void Add(object value) { items.Add(value); }
		public void RemoveAt(int index) { items.RemoveAt(index); }
	}
}
