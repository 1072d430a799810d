/// <summary>
/// The player's figures.
/// </summary>
public class Player
{
	public decimal credits;

	/// <summary>source names where the credits came from.</summary>
	public void AddCredits(decimal amount, string source)
	{
		credits += amount;
	}
}
