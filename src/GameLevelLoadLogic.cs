/// <summary>
/// Knows which of the game's scenes is loaded.
/// </summary>
public static class GameLevelLoadLogic
{
	public static Game.GameScenes GetCurrentLoadedScene()
	{
		return Game.currentScene;
	}
}
