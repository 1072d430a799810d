/// <summary>
/// The names of the games (apps) built from this code.
/// </summary>
public class GlobalGameNames
{
	public enum GameNames
	{
		BejeweledUMG,
		mfruitspn
	}
}
