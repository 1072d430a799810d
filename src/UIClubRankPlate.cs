using UnityEngine;

/// <summary>
/// One row of the club leaderboard: place, club name, points and what the place pays; the player's
/// own club is marked.
/// </summary>
public class UIClubRankPlate : MonoBehaviour
{
	public UILabel rankLabel;
	public UILabel nameLabel;
	public UILabel scoreLabel;
	public UILabel rewardLabel;
	public GameObject userClubMark;

	public void Init(ClubStat stat)
	{
		rankLabel.text = Ordinal.GetOrdinalFormat(stat.rank);
		nameLabel.text = stat.name;
		scoreLabel.text = stat.score.ToString(Game.numberFormatInt);
		rewardLabel.text = stat.reward > 0 ? stat.reward.ToString(Game.numberFormatInt) : string.Empty;
		NGUITools.SetActive(userClubMark, stat.isUserClub);
	}
}
