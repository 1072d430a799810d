using UnityEngine;

/// <summary>
/// The coin stacks a win piles up; cashing out sends them from their spawn points to the balance.
/// </summary>
public class CoinStackManager : MonoSingleton<CoinStackManager>
{
	public Transform[] lastCashedOut;

	public void CashOutStacks(Transform[] spawns)
	{
		lastCashedOut = spawns;
	}
}
