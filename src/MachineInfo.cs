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
	public bool Downloading;
	public bool AwaitingDownload;
	public MachineDisplayRoot_03 button;
}
