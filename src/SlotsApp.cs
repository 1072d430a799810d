/// <summary>
/// The slots app that is running: which game this build is.
/// </summary>
public static class SlotsApp
{
	public static GlobalGameNames.GameNames game;
	public static UmbrellaGames.GameNames umbrellaGame;
}
