/// <summary>
/// The slots app: which game this build is.
/// </summary>
public static class SlotsApp
{
	public static GlobalGameNames.GameNames game;
}
