/// <summary>
/// The limited-time sales, numbered as deep links and the server give them.
/// </summary>
public enum SaleType
{
	TimedSale1_Jackpot = 1,
	TimedSale2_Tournament,
	TimedSale3_DoubleUp,
	TimedSale4_Respin,
	TimedSale5_UnlockMachines,
	TimedSale6_VipFastTrack,
	TimedSale7_2xChanceToWinJackpot,
	TimedSale8_2xXP,
	TimedSale9_2xQueensFavorWinning,
	TimedSale10_2xTournamentWinning,
	TimedSale11_2xClubChallengeContributions,
	TimedSale12_2xClubPoints
}
