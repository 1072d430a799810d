/// <summary>
/// The umbrella games an app can belong to.
/// </summary>
public static class UmbrellaGames
{
	public enum GameNames
	{
		COMMON
	}
}
