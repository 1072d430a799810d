/// <summary>
/// Which game this app is.
/// </summary>
public static class SlotsApp
{
	public static UmbrellaGames.GameNames umbrellaGame;
}
