/// <summary>
/// The game's global state and formats.
/// </summary>
public class Game
{
	public enum GameScenes
	{
		Lobby,
		game,
		clubs
	}

	public static GameScenes currentScene;
	public static bool tournamentMode;
	public static string numberFormatInt = "#,##0";
}
