// Stand-in for the game's scene-loading wrapper, which hands a level by name to the engine's loader.
// It keeps the levels asked for, newest last.
using System.Collections.Generic;

public static class SLCWrapper
{
	public static readonly List<string> loadedLevels = new List<string>();

	public static void LoadLevel(string levelName)
	{
		loadedLevels.Add(levelName);
	}
}
