using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the lobby's machines and works out each machine button's state from the player's level and
/// VIP level and the game's clock.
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
	/// Before its release date a machine is coming soon, or open early to VIP 3 where it offers that; an
	/// event machine is open while its event runs; a VIP machine by the player's VIP level. Otherwise it
	/// is unlocked at the machine's level; below it a VIP level may lift the lock, else a free-preview
	/// machine stays open until its preview time is up.
	/// </summary>
	private MachineButtonState GetState(MachineInfo machine)
	{
		int vipLevel = DefaultHandler<VipHandler>.Instance.GetVIPLevel(-1, 2);
		if (machine.releaseDate > DateTimeCheat.UtcNow)
		{
			if (!machine.vipEarlyAccess)
			{
				return MachineButtonState.lockedCommingSoon;
			}
			return vipLevel >= 3 ? MachineButtonState.vipEarlyAccessAvailable : MachineButtonState.vipEarlyAccessLocked;
		}
		if (machine.limitedTimeEventEnd != default(DateTime))
		{
			return DateTimeCheat.UtcNow < machine.limitedTimeEventEnd ? MachineButtonState.limitedTimeEventAvailable : MachineButtonState.limitedTimeEventLocked;
		}
		if (machine.vipLevel > 0)
		{
			return vipLevel >= machine.vipLevel ? MachineButtonState.vipAvailable : MachineButtonState.vipLocked;
		}
		if (App.Player.level >= machine.unlockLevel)
		{
			return machine.hasMachineLevels ? MachineButtonState.availableWMachineLevel : MachineButtonState.available;
		}
		if (machine.vipUnlockLevel > 0)
		{
			return vipLevel >= machine.vipUnlockLevel ? MachineButtonState.vipLevelAvailable : MachineButtonState.lockedVipLevel;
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
