using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the lobby's machines and works out each machine button's state from the player's level.
/// </summary>
public class MachineStateManager_03 : MonoSingleton<MachineStateManager_03>
{
	public enum MachineButtonState
	{
		available,
		freePreview,
		lockedLevel,
		lockedVipLevel,
		availableWMachineLevel,
		limitedTimeEventLocked,
		limitedTimeEventAvailable,
		vipEarlyAccessAvailable,
		lockedCommingSoon,
		vipEarlyAccessLocked,
		vipLocked,
		vipLevelAvailable,
		vipAvailable
	}

	public List<MachineInfo> machines = new List<MachineInfo>();

	/// <summary>The machine of that name, or null.</summary>
	public MachineInfo GetAMachineForLevel(string machineName)
	{
		return machines.Find(m => m.name == machineName);
	}

	/// <summary>
	/// Unlocked at the machine's level; below it a free-preview machine stays open until its preview
	/// time is up.
	/// </summary>
	private MachineButtonState GetState(MachineInfo machine)
	{
		if (App.Player.level >= machine.unlockLevel)
		{
			return MachineButtonState.available;
		}
		if (machine.freePreview && !MachineNewTemporaryUnlock.isTemporaryTimeExpired(machine.name))
		{
			return MachineButtonState.freePreview;
		}
		return MachineButtonState.lockedLevel;
	}

	public void OnCheckMachineButtonStates()
	{
		foreach (MachineInfo machine in machines)
		{
			if (machine.button == null)
			{
				continue;
			}
			machine.button.Downloading = machine.Downloading;
			machine.button.AwaitingDownload = machine.AwaitingDownload;
			machine.button.updateButtonDisplay(GetState(machine));
		}
	}

	/// <summary>QA: takes every machine as downloaded.</summary>
	public void QACK_DownloadMachines()
	{
		foreach (MachineInfo machine in machines)
		{
			machine.Downloading = false;
			machine.AwaitingDownload = false;
		}
		OnCheckMachineButtonStates();
	}
}
