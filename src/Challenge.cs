/// <summary>
/// A club challenge: the player's club against an opponent club, each with the points gathered for
/// it. reward is what the player's club members win when it ends in their favour.
/// </summary>
public class Challenge
{
	public string id;
	public decimal clubScore;
	public decimal oppoClubScore;
	public decimal reward;
}
