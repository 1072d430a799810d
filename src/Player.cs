/// <summary>
/// The player's progress and figures.
/// </summary>
public class Player
{
	public int level = 1;
	public decimal credits;

	/// <summary>source names where the credits came from.</summary>
	public void AddCredits(decimal amount, string source)
	{
		credits += amount;
	}
}
