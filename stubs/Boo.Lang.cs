// Stand-in for the UnityScript/Boo runtime helpers that the two decompiled scripts call
// (Boo.Lang.Runtime.RuntimeServices, UnityScript.Lang.Array), written from those calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>String concatenation, the right side as its text.</summary>
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;

		public static object Coerce(object value, System.Type toType) => value == null || toType.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, toType);
	}
}

namespace UnityScript.Lang
{
	public sealed class Array
	{
		private readonly object[] items;

		public Array(System.Array items)
		{
			this.items = new object[items.Length];
			items.CopyTo(this.items, 0);
		}

		public object this[int index] => items[index];

		public static implicit operator Array(System.Array items) => new Array(items);
	}
}
