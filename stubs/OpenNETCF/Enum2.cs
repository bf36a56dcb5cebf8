// Stand-in for OpenNETCF's Enum2 (enum helpers for the .NET Compact Framework), with only the
// members Elvotra calls, handed on to System.Enum. It is not OpenNETCF's implementation.
using System;

namespace OpenNETCF
{
	public static class Enum2
	{
		// The values as an Enum[], so callers may cast the array to Enum[] as well as iterate it.
		public static Array GetValues(Type enumType)
		{
			Array values = Enum.GetValues(enumType);
			Enum[] result = new Enum[values.Length];
			for (int i = 0; i < values.Length; i++)
				result[i] = (Enum)values.GetValue(i);
			return result;
		}

		public static string GetName(Type enumType, object value)
		{
			return Enum.GetName(enumType, value);
		}

		public static object Parse(Type enumType, string value, bool ignoreCase)
		{
			return Enum.Parse(enumType, value, ignoreCase);
		}
	}
}
