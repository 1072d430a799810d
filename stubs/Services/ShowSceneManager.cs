// Stand-in for the game's scene shower, which opens a named screen (the store, clubs, a machine) once
// the lobby is up. It shows nothing while LobbyReady is false, and keeps the scenes it showed.
using System.Collections.Generic;

public static class ShowSceneManager
{
	public static bool LobbyReady;
	public static readonly List<string> ShownScenes = new List<string>();

	public static bool ShowScene(string scene)
	{
		if (!LobbyReady) return false;
		ShownScenes.Add(scene);
		return true;
	}
}
