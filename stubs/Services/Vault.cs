// Stands in for the vault feature (a prize that grows with play) and its economy's debug trace. It keeps
// the prize, and the trace lines that the QA panel's vault HUD shows.
using System.Collections.Generic;

public class TheVaultController : MonoSingleton<TheVaultController>
{
	public decimal prize;
	public decimal maxPrize = 1000000000m;

	public void MakeHugePrize()
	{
		prize = maxPrize;
		VaultEconomy.DebugLogicLogs.Add("QA: prize set to " + prize);
	}
}

public static class VaultEconomy
{
	public static readonly List<string> DebugLogicLogs = new List<string>();
}
