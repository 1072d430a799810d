// Stand-in for the handler of the player-profile screens. It keeps the profile it was asked to show
// (whose, which tab) and the wall-post popup it was asked to open (to whom, the message, the category).
public class UIPlayerProfileHandler
{
	public static UIPlayerProfileHandler Instance = new UIPlayerProfileHandler();

	public string profilePlayerId;
	public ProfileTab profileTab;
	public Donor wallPostTo;
	public string wallPostMessage;
	public string wallPostCategory;

	public static void ShowPlayerProfile(string playerId, ProfileTab tab)
	{
		Instance.profilePlayerId = playerId;
		Instance.profileTab = tab;
	}

	public void ShowWallPostPopUp(Donor to, string message, string category)
	{
		wallPostTo = to;
		wallPostMessage = message;
		wallPostCategory = category;
	}
}
