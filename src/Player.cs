/// <summary>
/// The player's progress.
/// </summary>
public class Player
{
	public int level = 1;
}
