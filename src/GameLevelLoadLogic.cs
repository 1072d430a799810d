/// <summary>
/// Answers which scene the game has loaded.
/// </summary>
public static class GameLevelLoadLogic
{
	public static Game.GameScenes GetCurrentLoadedScene()
	{
		return Game.currentScene;
	}
}
