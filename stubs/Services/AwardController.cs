// Stand-in for the game's award controller, which queues rewards and hands each to the player. It keeps
// the awards it was given.
using System.Collections.Generic;

public class AwardController
{
	public static AwardController Instance = new AwardController();

	public readonly List<Dictionary<string, decimal>> Awards = new List<Dictionary<string, decimal>>();

	public void AddAward(Dictionary<string, decimal> award) { Awards.Add(award); }
}
