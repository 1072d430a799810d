using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene tests of the in-game screens: the running machine and level are set as the slot engine sets
/// them, and the game statics they touch are reset afterwards.
/// </summary>
public abstract class SlotsTest : SceneTest
{
	protected static T Machine<T>(SlotMachine.MachineType type = SlotMachine.MachineType.Pits) where T : SlotMachine, new()
	{
		T machine = new T { type = type };
		SlotsEngine.Instance.machine = machine;
		LevelManager.CurrentLevel = new LevelManager.Level { machineType = type };
		return machine;
	}

	protected static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	protected static string Text(Component root, string path)
	{
		return root.transform.Find(path).GetComponent<UILabel>().text;
	}

	protected static bool Active(Component root, string path)
	{
		return root.transform.Find(path).gameObject.activeSelf;
	}

	protected static void Post(string name, Hashtable data = null)
	{
		NotificationCenter.DefaultCenter.PostNotification(null, name, data);
	}

	/// <summary>Records the bet-control notifications the banners post.</summary>
	protected class BetControls : MonoBehaviour
	{
		public List<string> posted = new List<string>();
		void OnHideBetControls() { posted.Add("hide"); }
		void OnShowBetControls() { posted.Add("show"); }
	}

	protected static BetControls WatchBetControls()
	{
		BetControls watcher = Add<BetControls>("watcher");
		NotificationCenter.DefaultCenter.AddObserver(watcher, "OnHideBetControls");
		NotificationCenter.DefaultCenter.AddObserver(watcher, "OnShowBetControls");
		return watcher;
	}

	public override void Dispose()
	{
		LevelManager.CurrentLevel = null;
		SlotsApp.game = default(GlobalGameNames.GameNames);
		SoundManager.music = null;
		base.Dispose();
	}
}
