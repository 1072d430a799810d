/// <summary>
/// The names of the games built from this code base.
/// </summary>
public class GlobalGameNames
{
	public enum GameNames
	{
		mfruitspn,
		BejeweledUMG
	}
}
