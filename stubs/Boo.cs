// Small working replacement for the Boo runtime helpers (Boo.Lang.Runtime.RuntimeServices) that
// UnityScript-converted scripts call; NuGet does not serve Boo.Lang.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, int rhs) => lhs + rhs;
		public static string op_Addition(int lhs, string rhs) => lhs + rhs;
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
		public static int UnboxInt32(object value) => Convert.ToInt32(value);
		public static object Coerce(object value, Type toType) => toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
	}
}
