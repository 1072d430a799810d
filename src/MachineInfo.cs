using System;

/// <summary>
/// One machine of the lobby as MachineStateManager_03 keeps it, with the button that shows it.
/// </summary>
[Serializable]
public class MachineInfo
{
	public string name;
	public int unlockLevel;
	/// <summary>A machine the player may try for a while before reaching its level.</summary>
	public bool freePreview;
	/// <summary>When the machine comes out on DateTimeCheat's clock; before it, the machine is coming soon.</summary>
	public DateTime releaseDate;
	/// <summary>A machine that VIP players (the badge's VIP 3) may play before its release date.</summary>
	public bool vipEarlyAccess;
	/// <summary>For a limited-time event machine, when its event ends; it runs from the release date. Unset for any other.</summary>
	public DateTime limitedTimeEventEnd;
	/// <summary>The VIP level a VIP machine needs; 0 for any other.</summary>
	public int vipLevel;
	/// <summary>The VIP level that lifts the machine's level lock; 0 when none does.</summary>
	public int vipUnlockLevel;
	/// <summary>A machine with levels of its own (MachineLeveling).</summary>
	public bool hasMachineLevels;
	public bool Downloading;
	public bool AwaitingDownload;
	public MachineDisplayRoot_03 button;
}
