// Stand-in for the game's scene-loading wrapper, which hands a level by name to the engine's loader.
// It keeps the levels asked for, newest last, and posts OnMenuLoadingSoon before a main-menu level
// (one named "…_MainMenu") and OnLevelLoadingSoon before any other, as it is asked to load it.
using System.Collections.Generic;

public static class SLCWrapper
{
	public static readonly List<string> loadedLevels = new List<string>();

	public static void LoadLevel(string levelName)
	{
		NotificationCenter.DefaultCenter.PostNotification(null, levelName.EndsWith("_MainMenu") ? "OnMenuLoadingSoon" : "OnLevelLoadingSoon");
		loadedLevels.Add(levelName);
	}
}
