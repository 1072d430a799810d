using UnityEngine;

/// <summary>
/// The join panel shown on a visited club: its member count and the join button.
/// </summary>
public class JoinClub : MonoBehaviour
{
	public UILabel membersLabel;
	public GameObject joinButton;

	void Awake()
	{
		UIEventListener.Get(joinButton).onClick += go => MonoSingleton<UIClub>.Instance.JoinClub();
	}

	public void SetupClubDetails()
	{
		ClubInfo club = ClubManager.visitedClubInfo;
		membersLabel.text = club.members.Count + "/" + club.maxMembers;
	}
}
