/// <summary>
/// The kinds of club reward a player collects on the club screen.
/// </summary>
public enum ClubRewardType
{
	WELCOME,
	YESTERDAY_MILESTONE,
	TOP_CLUB_RANK,
	MILESTONE,
	MVP
}
