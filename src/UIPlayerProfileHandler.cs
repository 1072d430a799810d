using UnityEngine;

/// <summary>
/// Shows a player's profile, open on one of its tabs.
/// </summary>
public class UIPlayerProfileHandler : MonoBehaviour
{
	public static string shownPlayerId;
	public static ProfileTab shownTab;

	public static void ShowPlayerProfile(string playerId, ProfileTab tab)
	{
		shownPlayerId = playerId;
		shownTab = tab;
	}
}
