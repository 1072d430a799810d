/// <summary>
/// The game's global state: which scene is up and how whole numbers are shown.
/// </summary>
public class Game
{
	/// <summary>The scenes of the game; Title is the start-up screen before the lobby.</summary>
	public enum GameScenes
	{
		Title,
		Lobby,
		game,
		clubs
	}

	public static GameScenes currentScene = GameScenes.Title;

	/// <summary>Whole numbers with thousands separators, e.g. 1234567 shows "1,234,567".</summary>
	public static string numberFormatInt = "#,##0";
}
