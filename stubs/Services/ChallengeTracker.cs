// Stand-in for the game's challenge tracker, which advances the player's challenges on the events it
// is told of. It keeps the big wins it was told of and counts the 10x multiplier wheel wins.
using System.Collections.Generic;

public class ChallengeTracker
{
	public static ChallengeTracker Instance = new ChallengeTracker();

	public readonly List<decimal> BigWins = new List<decimal>();
	public int MultiplierWheel10xWins;

	public void GotBigWin(decimal amount) { BigWins.Add(amount); }

	public void WonMultiplierWheel10x() { MultiplierWheel10xWins++; }
}
