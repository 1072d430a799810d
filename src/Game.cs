/// <summary>
/// The game's global state and formats.
/// </summary>
public static class Game
{
	public static bool tournamentMode;

	public static string numberFormatInt = "#,##0";
}
