using System.Collections.Generic;

/// <summary>
/// The game's economy figures: here, the multiplier wheel's wedges and where its spins land.
/// </summary>
public static class Economy
{
	/// <summary>The multiplier on each wedge, clockwise, and the weight each has of being landed on.</summary>
	public static decimal[] multiplierWheelValues = { 1m, 1.5m, 2m, 2.5m, 3m, 5m, 10m };
	public static int[] multiplierWheelWeights = { 20, 30, 20, 12, 10, 6, 2 };

	public static List<decimal> multiplierWheel = new List<decimal>();
	public static int multiplierWheelResultIndex;

	public static void constructMultiplierWheel()
	{
		multiplierWheel = new List<decimal>(multiplierWheelValues);
	}

	public static void spinMultiplierWheel()
	{
		RandomSet wedges = new RandomSet();
		for (int i = 0; i < multiplierWheel.Count; i++)
		{
			wedges.add(i, multiplierWheelWeights[i]);
		}
		multiplierWheelResultIndex = wedges.roll();
	}
}
