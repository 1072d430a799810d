using System;

/// <summary>
/// Writes amounts short with metric suffixes: 12500 becomes "12.5K", 3400000 "3.4M".
/// </summary>
public static class MetricSystem
{
	private static readonly string[] suffixes = { "K", "M", "B", "T" };

	/// <summary>
	/// Amounts below minimum (and below 1000) are written in full with thousands separators. Others are
	/// divided by 1000 until below 1000 and rounded to decimals places; trimZeros drops the trailing zeros
	/// ("12.50K" becomes "12.5K") and space puts a space before the suffix.
	/// </summary>
	public static string Abbreviate(decimal value, int decimals, bool trimZeros, bool space, decimal minimum)
	{
		if (Math.Abs(value) < minimum || Math.Abs(value) < 1000)
			return value.ToString("#,##0");
		int suffix = -1;
		while (Math.Abs(value) >= 1000 && suffix < suffixes.Length - 1)
		{
			value /= 1000;
			suffix++;
		}
		string number = Math.Round(value, decimals).ToString(trimZeros ? "0." + new string('#', decimals) : "F" + decimals);
		return number + (space ? " " : "") + suffixes[suffix];
	}
}
