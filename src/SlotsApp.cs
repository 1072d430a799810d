/// <summary>
/// The slots app that is running.
/// </summary>
public static class SlotsApp
{
	public static GlobalGameNames.GameNames game;
}
