/*
 * Runs a countdown for a machine's temporary free-preview unlock, which lasts temporaryFreeTime
 * days from the first time an instance sees the freePreview state. Start times per machine name
 * live in a static dictionary shared by all instances and are saved to PlayerPrefs as
 * comma-separated name,timestamp pairs. onUpdate records or reads the start time, then a
 * FrameSkipper calls slowUpdate to refresh the label until the time runs out. At that point it
 * asks the state manager to re-check the buttons and posts OnDataReady.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class MachineNewTemporaryUnlock : MachineDisplay
{
	/// <summary>
	/// The same invariant-culture format is used for saving and for ParseExact, so stored
	/// timestamps round-trip to the millisecond.
	/// </summary>
	const string FMT = "yyyy-MM-dd HH:mm:ss.fff";
	public const string PREFS_machineNameToTemporaryTestTime_Key = "PREFS_machineNameToTemporaryTestTime_Key";

	public UILabel newUnlockedForLabel;
	public UILabel unlockedTime;
	private TimeSpan oneSecond = new TimeSpan(0, 0, 1);
	private bool thisMachineChecked = false;
	private DateTime startedTime;
	private TimeSpan currTimeSpan;
	private FrameSkipper frameSkipper;

	public static Dictionary<string, DateTime> machineNameToTemporaryTestTime = new Dictionary<string, DateTime>();
	private static bool dataLoaded = false;
	/// <summary>
	/// The countdown casts this to whole days for a TimeSpan, while isTemporaryTimeExpired compares
	/// the raw double.
	/// </summary>
	private static double temporaryFreeTime = 2;	//this is how long the unlock time is, in days

	void Awake()
	{
		if(newUnlockedForLabel)
		{
			// [FFFFFF] and [-] are NGUI color markup: the NEW! text is drawn white, then the
			// label's own color resumes.
			newUnlockedForLabel.text = "[FFFFFF]" + Localization.Localize("NEW!", "NEW!", false) + "[-] " + Localization.Localize("tempUnlock_unlockFor", "UNLOCKED FOR", false);
		}
	}

	void OnDestroy()
	{
		if (frameSkipper != null)
		{
			frameSkipper.updateLogic -= slowUpdate;
		}
		CancelInvoke("waitForCarouselReady");
	}
	
	private static void loadDataFromPrefs()
	{
		// The flag is set before parsing, so prefs are read at most once per run and the
		// dictionary is the source of truth afterwards.
		if(dataLoaded)
			return;
		dataLoaded = true;

		string str = PlayerPrefs.GetString(PREFS_machineNameToTemporaryTestTime_Key, string.Empty);
		if(str == String.Empty)
			return;

		// Saved text ends with a comma, so RemoveEmptyEntries drops the trailing empty piece.
		// "name,stamp," yields two entries, read as a key at x and its time at x+1.
		string[] split = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

		for(int x = 0; x < split.Length; x += 2)
		{
			DateTime fromPrefs = DateTime.ParseExact(split[x + 1], FMT, System.Globalization.CultureInfo.InvariantCulture);

			machineNameToTemporaryTestTime.Add(split[x], fromPrefs);
		}
	}

	private void saveDataToPrefs()
	{
		string str = string.Empty;

		foreach(KeyValuePair<string, DateTime> d in machineNameToTemporaryTestTime)
		{
			str += d.Key + "," + d.Value.ToString(FMT, CultureInfo.InvariantCulture) + ",";
		}
		PlayerPrefs.SetString(PREFS_machineNameToTemporaryTestTime_Key, str);
		PlayerPrefs.Save();
	}

	public override void onUpdate(MachineStateManager_03.MachineButtonState state)
	{
		// thisMachineChecked limits this setup to the first freePreview update of each instance.
		if(state == MachineStateManager_03.MachineButtonState.freePreview &&!thisMachineChecked && Application.isPlaying)
		{
			thisMachineChecked = true;
			loadDataFromPrefs();

			if(machineNameToTemporaryTestTime.ContainsKey(machineName))
			{
				startedTime = machineNameToTemporaryTestTime[machineName];
				// Remaining time is the window minus the elapsed time. With 30 hours elapsed of 2
				// days, 18 hours remain and the label reads "0 : 18 : 0 : 0"; slowUpdate later
				// pads it to "0 : 18 : 00 : 00".
				currTimeSpan = new TimeSpan((int)temporaryFreeTime, 0, 0, 0).Subtract(DateTimeCheat.GetSimulatedUTCDateTime().Subtract(startedTime));
				unlockedTime.text = currTimeSpan.Days + " : " + currTimeSpan.Hours + " : " + currTimeSpan.Minutes + " : " + currTimeSpan.Seconds;
			}
			else
			{
				machineNameToTemporaryTestTime.Add(machineName, DateTimeCheat.GetSimulatedUTCDateTime());
				startedTime = DateTimeCheat.GetSimulatedUTCDateTime();
				saveDataToPrefs();
			}

			if(frameSkipper == null)
			{
				frameSkipper = gameObject.AddComponent<FrameSkipper>();
				frameSkipper.updateLogic += slowUpdate;
			}
		}
	}

	private void slowUpdate()
	{
		currTimeSpan = new TimeSpan((int)temporaryFreeTime, 0, 0, 0).Subtract(DateTimeCheat.GetSimulatedUTCDateTime().Subtract(startedTime));
		// At zero or below, the FrameSkipper is unsubscribed and destroyed before lockMachine, so
		// expiry runs once.
		if(currTimeSpan.TotalSeconds > 0)
		{
			unlockedTime.text = currTimeSpan.Days + " : " + (string.Format("{0:00}", currTimeSpan.Hours)) + " : " + (string.Format("{0:00}", currTimeSpan.Minutes)) + " : " + (string.Format("{0:00}", currTimeSpan.Seconds));
		}
		else
		{
			if(frameSkipper)
			{
				frameSkipper.updateLogic -= slowUpdate;
				Destroy(frameSkipper);
			}
			lockMachine();
		}
	}

	private void lockMachine()
	{
		if(MachineStateManager_03.Instance != null)
		{
			MachineStateManager_03.Instance.OnCheckMachineButtonStates();
		}
		NotificationCenter.DefaultCenter.PostNotification(null, "OnDataReady");
	}

	public static bool isTemporaryTimeExpired(string machineName)
	{
		loadDataFromPrefs();

		if(machineNameToTemporaryTestTime.ContainsKey(machineName))
		{
			// Elapsed days below the window mean the machine is still unlocked; 2.5 days elapsed
			// against 2 returns true. Names never stored return false.
			double d = DateTimeCheat.GetSimulatedUTCDateTime().Subtract(machineNameToTemporaryTestTime[machineName]).TotalDays;
			if(d < temporaryFreeTime)
			{
				return false;
			}
			return true;		//this machine is in the dict, and has an expired time
		}
		return false;			//this machine is not in the dict
	}
	public static bool isNewTemporaryUnlocked(string machineName)
	{
		return false;
	}
}
