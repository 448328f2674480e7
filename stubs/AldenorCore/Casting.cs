// Stand-in for the AldenorCore library: the string conversions the analyzer calls.
using System.Globalization;

namespace AldenorCore.Casting
{
	public static class StringCasting
	{
		/// <summary>
		/// Parses culture-invariantly; throws on text that is no whole number.
		/// </summary>
		public static int GetInt(this string text)
		{
			return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Parses culture-invariantly, with '.' as the decimal point; throws on text that is no number.
		/// </summary>
		public static decimal GetDecimal(this string text)
		{
			return decimal.Parse(text, NumberStyles.Number, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Parses "true" or "false", ignoring case; throws on any other text.
		/// </summary>
		public static bool GetBoolean(this string text)
		{
			return bool.Parse(text);
		}
	}
}
