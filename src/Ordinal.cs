/// <summary>
/// Writes places as ordinals: 1st, 2nd, 3rd, 4th, 11th, 12th, 13th, 21st.
/// </summary>
public static class Ordinal
{
	public static string GetOrdinalFormat(int number)
	{
		int lastTwo = number % 100;
		if (lastTwo >= 11 && lastTwo <= 13)
			return number + "th";
		switch (number % 10)
		{
			case 1: return number + "st";
			case 2: return number + "nd";
			case 3: return number + "rd";
			default: return number + "th";
		}
	}
}
