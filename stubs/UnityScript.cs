// Small working replacement for the UnityScript runtime's dynamic Array.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly ArrayList items;
		public Array(params object[] items) { this.items = new ArrayList(items); }
		public int length => items.Count;
		public object this[int index] => items[index];
	}
}
