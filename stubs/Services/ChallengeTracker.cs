// Stand-in for the game's challenge tracker, which advances the player's challenges on the events it
// is told of. It keeps the big wins it was told of, counts the 10x multiplier wheel wins, and keeps the
// login streak (on the game's clock, DateTimeCheat) that the QA panel shows and moves.
using System;
using System.Collections.Generic;

public class ChallengeTracker
{
	public static ChallengeTracker Instance = new ChallengeTracker();

	public readonly List<decimal> BigWins = new List<decimal>();
	public int MultiplierWheel10xWins;
	/// <summary>The streak's first day, and when its next day can be logged.</summary>
	public DateTime loginStreakStart = DateTimeCheat.UtcNow;
	public DateTime loginStreakNext = DateTimeCheat.UtcNow.AddDays(1);

	public void GotBigWin(decimal amount) { BigWins.Add(amount); }

	public void WonMultiplierWheel10x() { MultiplierWheel10xWins++; }

	/// <summary>A login once the next day is due adds it to the streak; one a whole day later starts a new streak.</summary>
	public void PlayerReturned()
	{
		DateTime now = DateTimeCheat.UtcNow;
		if (now < loginStreakNext) return;
		if (now >= loginStreakNext.AddDays(1)) loginStreakStart = now;
		loginStreakNext = now.AddDays(1);
	}

	/// <summary>QA: the streak is a day older, so its next day is due a day sooner.</summary>
	public void debugLoginDayAdvance()
	{
		loginStreakStart = loginStreakStart.AddDays(-1);
		loginStreakNext = loginStreakNext.AddDays(-1);
	}
}
