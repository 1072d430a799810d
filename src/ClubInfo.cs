using System.Collections.Generic;

/// <summary>
/// A club as the server sends it. score is today's club points and prevScore yesterday's; rank is the
/// club's place in today's leaderboard. userMemberInfo is the player's own entry, set only in the
/// player's club.
/// </summary>
public class ClubInfo
{
	public string publicId;
	public string name;
	public decimal score;
	public decimal prevScore;
	public int rank;
	public int maxMembers;
	public bool isUserClub;
	public ClubMemberInfo userMemberInfo;
	public List<ClubMemberInfo> members = new List<ClubMemberInfo>();
	public List<ClubWallPost> wallPosts = new List<ClubWallPost>();
}
