// Stand-in for the UnityScript runtime (UnityScript.Lang.UnityBuiltins), whose parseInt the
// scripts call since they were first written in UnityScript; no registry serves it here.
using System.Globalization;

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		/// <summary>Drops the fraction: 75.4 gives 75.</summary>
		public static int parseInt(float value) => (int)value;

		public static int parseInt(string value) => int.Parse(value, CultureInfo.InvariantCulture);
	}
}
