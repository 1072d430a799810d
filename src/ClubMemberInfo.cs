/// <summary>
/// One member of a club as the server sends it: today's points, today's rank in the club and yesterday's.
/// </summary>
public class ClubMemberInfo
{
	public string id;
	public string name;
	public decimal score;
	public int rank;
	public int prevRank;
}
