/// <summary>
/// One row of a club leaderboard: the club's place, name and points, and the credits that place pays.
/// </summary>
public class ClubStat
{
	public string publicId;
	public int rank;
	public string name;
	public decimal score;
	public bool isUserClub;
	public decimal reward;

	public ClubStat(string publicId, int rank, string name, decimal score, bool isUserClub, decimal reward)
	{
		this.publicId = publicId;
		this.rank = rank;
		this.name = name;
		this.score = score;
		this.isUserClub = isUserClub;
		this.reward = reward;
	}
}
