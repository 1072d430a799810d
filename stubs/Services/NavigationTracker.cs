// Stand-in for the game's navigation tracker, the screen history the back button walks. It keeps the
// screens added ("ClubScene red Profile"), newest last.
using System.Collections.Generic;

public class NavigationTracker
{
	public static NavigationTracker Instance = new NavigationTracker();

	public readonly List<string> screens = new List<string>();

	public void AddScreen(ScreenType screen, string id, ProfileTab tab)
	{
		screens.Add(screen + " " + id + " " + tab);
	}
}
