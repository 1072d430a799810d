namespace GameColorTheme
{
	/// <summary>
	/// The game's colour theme.
	/// </summary>
	public static class GameColorThemeSettings
	{
	}
}
