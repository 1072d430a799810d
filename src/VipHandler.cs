/// <summary>
/// The player's VIP standing and what it adds to a purchase.
/// </summary>
public class VipHandler
{
	/// <summary>The VIP points each level needs: entry i is level i + 1's, so level 1 needs none.</summary>
	public int[] requiredPoints = { 0, 100, 500, 1500, 5000, 15000, 50000 };
	/// <summary>Percent of a package's credits that each level adds, entry i being level i + 1's: none at the first.</summary>
	public int[] purchaseBonusPercents = { 0, 10, 20, 30, 50, 75, 100 };

	/// <summary>What the player's VIP level adds to a package of that many credits.</summary>
	public decimal GetAdditionalAmountByAmount(decimal amount)
	{
		return amount * purchaseBonusPercents[GetVIPLevel(-1, 2) - 1] / 100;
	}

	// The VIP calls name the programme's version (the debug panel passes 2); this game has one table.

	/// <summary>The level that the points reach; -1 takes the player's points.</summary>
	public int GetVIPLevel(int points, int version)
	{
		if (points == -1)
		{
			points = App.Player.VipPonts;
		}
		int level = 0;
		while (level < requiredPoints.Length && requiredPoints[level] <= points)
		{
			level++;
		}
		return level;
	}

	public int GetMaxVIPLevel(int version)
	{
		return requiredPoints.Length;
	}

	/// <summary>The points from the start of the points' level to the next (-1: the player's points).</summary>
	public int GetTotalPointsToEarnThisLevel(int points, int version)
	{
		int level = GetVIPLevel(points, version);
		return requiredPoints[level] - requiredPoints[level - 1];
	}

	public int GetRequiredPointsByIndex(int index, int version)
	{
		return requiredPoints[index];
	}
}
