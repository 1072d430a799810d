// Stands in for the ambassador (referral) programme: a new player enters another player's code, and
// the ambassador levels up. It keeps the code sent, the level and whether the reward was collected.
using UnityEngine;

public class AmbassadorManager : MonoSingleton<AmbassadorManager>
{
	/// <summary>The code sent for this install, or null.</summary>
	public string installCode;
	public int level;
	public bool rewardCollected;

	/// <summary>False when this install already sent a code (the player must be reset first).</summary>
	public bool QAHACK_SendInstallCode(string code)
	{
		if (installCode != null) return false;
		installCode = code;
		return true;
	}

	public void QAHACK_ResetReward()
	{
		rewardCollected = false;
	}

	/// <summary>0 resets the level; otherwise the level moves by change.</summary>
	public void QAHACK_AmbassadorLevel(int change)
	{
		level = change == 0 ? 0 : level + change;
	}

	public void QAHACK_ResetLevel()
	{
		level = 0;
		installCode = null;
	}
}
