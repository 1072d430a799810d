using System.Collections.Generic;

/// <summary>
/// The game's economy figures: here, the multiplier wheel's wedges and where its spins land.
/// </summary>
public static class Economy
{
	/// <summary>The credits a new player starts with.</summary>
	public static long initialCredits = 10000;
	/// <summary>The player level the economy's figures are worked out for.</summary>
	public static int level = 1;
	/// <summary>In 1000 spins, how many drop a key.</summary>
	public static int keyDropRate = 10;
	/// <summary>The secret gift logic's trace of the last bet placed.</summary>
	public static string BetPlacedDebugLog = string.Empty;

	public static void setLevel(int newLevel)
	{
		level = newLevel;
	}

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
