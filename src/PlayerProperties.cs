/// <summary>
/// The player's lifetime figures. They are properties, so the QA panel's dump of the player lists them.
/// </summary>
public class PlayerProperties
{
	public decimal TotalWon { get; set; }
	public decimal TotalSpent { get; set; }

	/// <summary>What came back of what was spent, as a fraction: 95 won of 100 spent is 0.95; 0 before any spend.</summary>
	public decimal RTP
	{
		get { return TotalSpent > 0 ? TotalWon / TotalSpent : 0; }
	}

	public int DoubleUp2XTotal { get; set; }
	public int DoubleUp2XWins { get; set; }
	public int DoubleUp4XTotal { get; set; }
	public int DoubleUp4XWins { get; set; }
	public bool ReceivedNewbDonation { get; set; }
	public int NumDonationsCollected { get; set; }
}
