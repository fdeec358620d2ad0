// Stand-in for the Boo language runtime (Boo.Lang.Runtime.RuntimeServices), whose helpers the
// scripts call since they were first written in Boo; no registry serves it here.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right) => left + right;

		/// <summary>Boo truth: null, false and zero are false.</summary>
		public static bool ToBool(object value) => value switch
		{
			null => false,
			bool b => b,
			IConvertible number => Convert.ToDouble(number) != 0.0,
			_ => true
		};

		/// <summary>Fails with an InvalidCastException when the value is not a bool.</summary>
		public static bool UnboxBoolean(object value) => (bool)value;
	}
}
