/// <summary>
/// Scene names as GameLevelLoadLogic reports them.
/// </summary>
public static class SceneNames
{
	public static class SceneName
	{
		public const Game.GameScenes LOBBY_SCENE = Game.GameScenes.Lobby;
	}
}
