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

	/// <summary>The double-up game: the win ratios a fair player stays under, and the QA win cheat.</summary>
	public static class DubZilch
	{
		/// <summary>Double or nothing wins half the time.</summary>
		public static float TwoMaxRatio = 0.5f;
		/// <summary>Four times or nothing wins a quarter of the time.</summary>
		public static float FourMaxRatio = 0.25f;
		/// <summary>QA: every double up wins.</summary>
		public static bool cheat;
	}

	public static GameScenes currentScene;
	public static bool tournamentMode;
	public static string numberFormatInt = "#,##0";
}
