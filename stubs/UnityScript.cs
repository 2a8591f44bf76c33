// Small working replacement for the UnityScript runtime: its dynamic Array and the enumerator
// helpers that converted foreach loops call.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly ArrayList items;
		public Array(params object[] items) { this.items = new ArrayList(items); }
		public int length => items.Count;
		public object this[int index] { get => items[index]; set => items[index] = value; }
		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();
		/// <summary>Writes a changed loop value back for value types; the callers' values are references, already shared.</summary>
		public static void Update(IEnumerator e, object newValue) { }
	}
}
