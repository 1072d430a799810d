/*
 * Holds the lobby base class, a notification recorder and tests of a machine button driven by
 * MachineStateManager_03. LobbyTest sets the lobby scene and a new player, and clears the
 * temporary-unlock statics and the clock cheat offset through reflection. Wire fills a component's
 * empty public object fields with inactive children, and Shown reports which GameObject fields are
 * active. MachineButtonTests builds one "Vampire" button whose root passes each state to its
 * listeners, then checks states and visible elements as level, VIP points, dates and downloads
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using State = MachineStateManager_03.MachineButtonState;

/// <summary>Base of the lobby tests: wiring of inspector fields and the lobby's statics.</summary>
public abstract class LobbyTest : SceneTest
{
	/// <summary>
	/// Constructor runs before every test of each derived class, so each one starts in the lobby
	/// with a new Player.
	/// </summary>
	protected LobbyTest()
	{
		Game.currentScene = Game.GameScenes.Lobby;
		App.Player = new Player();
		MachineNewTemporaryUnlock.machineNameToTemporaryTestTime.Clear();
		// The private dataLoaded flag is reset so saved preview data is read again in each test.
		typeof(MachineNewTemporaryUnlock).GetField("dataLoaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		// A zero offset undoes clock moves that a DateTimeCheat made in an earlier test.
		typeof(DateTimeCheat).GetField("offset", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, TimeSpan.Zero);
	}

	public override void Dispose()
	{
		Game.currentScene = default(Game.GameScenes);
		SlotsApp.game = default(GlobalGameNames.GameNames);
		base.Dispose();
	}

	/// <summary>Adds a T whose empty public object fields each get an inactive child named like the field.</summary>
	protected static T Wire<T>(GameObject go) where T : Component
	{
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Skips fields marked NonSerialized, fields already holding a value, and fields whose
			// type is not a UnityEngine.Object.
			if (f.IsNotSerialized || f.GetValue(c) != null || !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) continue;
			GameObject child = Make(f.Name, go, false);
			// A GameObject field gets the child, a Transform field its transform, and any other
			// field a new component of its type. For example, a UILabel field named gameCount gets
			// an inactive "gameCount" child holding a UILabel.
			f.SetValue(c, f.FieldType == typeof(GameObject) ? child : f.FieldType == typeof(Transform) ? child.transform : child.AddComponent(f.FieldType));
		}
		return c;
	}

	/// <summary>The names of the component's GameObject fields that are active.</summary>
	protected static string Shown(Component c)
	{
		// Names are joined with spaces in reflection order. Every public GameObject field must be
		// assigned, as Wire does, because a null field cannot be read for activeSelf.
		return string.Join(" ", c.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && ((GameObject)f.GetValue(c)).activeSelf).Select(f => f.Name));
	}
}

/// <summary>Records the notifications the lobby posts.</summary>
public class Heard : MonoBehaviour
{
	public List<string> names = new List<string>();

	/// <summary>
	/// Each name is observed on the default NotificationCenter. The private methods below carry
	/// those names, and each one appends its own name to the list.
	/// </summary>
	public static Heard Listen(params string[] names)
	{
		Heard h = new GameObject("Heard").AddComponent<Heard>();
		foreach (string n in names) NotificationCenter.DefaultCenter.AddObserver(h, n);
		return h;
	}

	void OnDataReady() { names.Add("OnDataReady"); }
	void OnLobbyLoadingComplete() { names.Add("OnLobbyLoadingComplete"); }
	void OnMachineButtonSliderControllerReady() { names.Add("OnMachineButtonSliderControllerReady"); }
}

public class MachineButtonTests : LobbyTest
{
	MachineStateManager_03 manager;
	MachineDisplayRoot_03 root;
	MachineVipBadge badge;
	MachinePopOutBanner banner;
	MachineNewTemporaryUnlock unlock;
	UISprite plain, title;
	UIAtlas atlas;

	/// <summary>
	/// Builds one button for "Vampire", unlocked at level 5, with an atlas holding both its plain
	/// and title sprite names.
	/// </summary>
	public MachineButtonTests()
	{
		Load(() =>
		{
			manager = Make("Machines").AddComponent<MachineStateManager_03>();
			atlas = Make("Atlas").AddComponent<UIAtlas>();
			atlas.spriteList.Add(new UIAtlas.Sprite { name = "Vampire" });
			atlas.spriteList.Add(new UIAtlas.Sprite { name = "Vampire_title" });
			GameObject go = Make("Button");
			root = Wire<MachineDisplayRoot_03>(go);
			badge = Wire<MachineVipBadge>(Make("Badge", go));
			banner = Wire<MachinePopOutBanner>(Make("Banner", go));
			unlock = Wire<MachineNewTemporaryUnlock>(Make("Unlock", go));
			plain = Make("Sprite", go).AddComponent<UISprite>();
			title = Make("Title", go).AddComponent<UISprite>();
			plain.atlas = title.atlas = atlas;
			EngineHost.SetField(title.gameObject.AddComponent<MachineSprite>(), "isTitle", true);
			// The listener array ends with a null entry, so a display update has to pass over it.
			root.updateListeners = new MachineDisplay[] { badge, banner, unlock, plain.gameObject.AddComponent<MachineSprite>(), title.GetComponent<MachineSprite>(), null };
			root.MachineName = "Vampire";
			manager.machines.Add(new MachineInfo { name = "Vampire", unlockLevel = 5, button = root });
			return root;
		});
	}

	[Theory]
	[InlineData(State.lockedLevel, "t_bigWinCollection c_popOutYellowBanner c_leftLockSquare b_jackpot b_infoButton", "requiresLabel levelLabel unlockLevelLabel", "")]
	[InlineData(State.freePreview, "t_freePreviewLabel c_staticYellowBanner c_leftLockSquare b_jackpot b_infoButton", "", "")]
	[InlineData(State.vipEarlyAccessLocked, "t_vipEarlyAccessLabel c_popOutYellowBanner c_vipBadge b_jackpot b_infoButton", "availableLabel releaseDateLabel", "playNowLabel vipLevel3Label vipTextLabel")]
	[InlineData(State.vipAvailable, "t_bigWinCollection c_popOutYellowBanner c_vipBadge b_jackpot b_infoButton", "", "vipTextLabel vipLevelValueLabel")]
	[InlineData(State.limitedTimeEventLocked, "t_limitedTimeEventLabel b_limitedTimeEvent", "", "")]
	public void EachStateShowsItsElementsAndPassesItToTheListeners(State state, string button, string bannerLabels, string badgeLabels)
	{
		// Each case lists the active element names of the root, the banner and the badge, in field
		// order.
		root.updateButtonDisplay(state);

		// The root renames itself from MachineName when it updates.
		Assert.Equal("MachineDisplayRoot_Vampire", root.name);
		Assert.Equal(state, root.currentState);
		Assert.Equal(button, Shown(root));
		Assert.Equal(bannerLabels, Shown(banner));
		Assert.Equal(badgeLabels, Shown(badge));
	}

	[Fact]
	public void DownloadingOverridesTheStateAndShowsItsProgress()
	{
		root.DownloadProgress = 0.3f;
		// Progress set before Downloading is on leaves the progress label empty.
		Assert.Equal("", root.b_downloadProgress_label.text);

		root.Downloading = true;
		root.updateButtonDisplay(State.lockedLevel);
		root.DownloadProgress = 0.456f;

		// Downloading replaces the state's elements with the download set, while the banner still
		// follows lockedLevel.
		Assert.Equal("t_comingSoonLabel b_commingSoonDownloading b_downloadProgress", Shown(root));
		Assert.Equal("requiresLabel levelLabel unlockLevelLabel", Shown(banner));
		// A progress of 0.456 shows as "46%".
		Assert.Equal("46%", root.b_downloadProgress_label.text);
		Assert.Equal(0.456f, root.b_downloadProgress_slider.sliderValue);
		SlotsApp.game = GlobalGameNames.GameNames.BejeweledUMG;
		root.updateButtonDisplay(State.available);
		// For the BejeweledUMG game, the coming-soon title is left out.
		Assert.Equal("b_commingSoonDownloading b_downloadProgress", Shown(root));
	}

	[Fact]
	public void StatesFollowThePlayersLevelAndTheDownloadRecord()
	{
		manager.machines[0].AwaitingDownload = true;
		manager.OnCheckMachineButtonStates();
		Assert.Equal(State.lockedLevel, root.currentState);
		// A machine awaiting download shows b_downloadButton where other locked states show
		// b_infoButton.
		Assert.Equal("t_bigWinCollection c_popOutYellowBanner c_leftLockSquare b_jackpot b_downloadButton", Shown(root));

		App.Player.level = 5;
		// At level 5, after QACK_DownloadMachines, the button shows the plain available set.
		manager.QACK_DownloadMachines();
		Assert.Equal("t_bigWinCollection b_jackpot b_infoButton", Shown(root));
	}

	State Check()
	{
		// Re-runs the manager's state check and returns the state it gave the button.
		manager.OnCheckMachineButtonStates();
		return root.currentState;
	}

	[Fact]
	public void BeforeItsReleaseAMachineIsComingSoonOrOpenEarlyToVipThree()
	{
		// The DateTimeCheat component lets the test move the clock that release and event dates
		// are compared against.
		DateTimeCheat clock = Make("Debug").AddComponent<DateTimeCheat>();
		MachineInfo machine = manager.machines[0];
		machine.releaseDate = DateTime.UtcNow.AddDays(1);
		App.Player.level = 5;
		Assert.Equal(State.lockedCommingSoon, Check());
		Assert.Equal("availableLabel releaseDateLabel", Shown(banner));
		machine.vipEarlyAccess = true;
		App.Player.VipPonts = 100;
		// With early access, 100 VIP points leave the machine locked and 500 open it before
		// release.
		Assert.Equal(State.vipEarlyAccessLocked, Check());
		App.Player.VipPonts = 500;
		Assert.Equal(State.vipEarlyAccessAvailable, Check());
		Assert.Equal("playNowLabel vipLevel3Label vipTextLabel", Shown(badge));
		clock.AddDays(2);
		// Two days on, the release date has passed and the machine is simply available.
		Assert.Equal(State.available, Check());
	}

	[Fact]
	public void VipMachinesAndVipLiftedLevelLocksFollowThePlayersVipLevel()
	{
		MachineInfo machine = manager.machines[0];
		machine.vipLevel = 2;
		Assert.Equal(State.vipLocked, Check());
		Assert.Equal("requiresLabel vipRequiresLabel unlockLevelLabel", Shown(banner));
		App.Player.VipPonts = 100;
		Assert.Equal(State.vipAvailable, Check());
		machine.vipLevel = 0;
		machine.vipUnlockLevel = 3;
		// The VIP unlock level locks the machine at 100 points and opens it at 500.
		Assert.Equal(State.lockedVipLevel, Check());
		App.Player.VipPonts = 500;
		Assert.Equal(State.vipLevelAvailable, Check());
		App.Player.level = 5;
		// Reaching unlockLevel 5 makes the machine plainly available.
		Assert.Equal(State.available, Check());
	}

	[Fact]
	public void EventMachinesOpenWhileTheirEventRunsAndLevelledMachinesShowTheirLevels()
	{
		DateTimeCheat clock = Make("Debug").AddComponent<DateTimeCheat>();
		MachineInfo machine = manager.machines[0];
		machine.limitedTimeEventEnd = DateTime.UtcNow.AddDays(1);
		Assert.Equal(State.limitedTimeEventAvailable, Check());
		clock.AddDays(2);
		// After the event end passes, the event machine locks.
		Assert.Equal(State.limitedTimeEventLocked, Check());
		machine.limitedTimeEventEnd = default(DateTime);
		machine.hasMachineLevels = true;
		App.Player.level = 5;
		Assert.Equal(State.availableWMachineLevel, Check());
	}

	[Fact]
	public void NothingUpdatesOutsideTheLobby()
	{
		Game.currentScene = Game.GameScenes.game;
		root.updateButtonDisplay(State.lockedLevel);

		// Outside the lobby, the update is ignored, so the state stays available and nothing is
		// shown.
		Assert.Equal(State.available, root.currentState);
		Assert.Equal("", Shown(root) + Shown(banner));
	}

	[Fact]
	public void LockedClickPopsTheBannerOutForThreeAndAHalfSeconds()
	{
		banner.OnLockedClicked();
		EngineHost.StepSeconds(2f);
		// The second click, 2 s in, restarts the 3.5 s timer. The banner is still up at 3.4 s
		// after it and gone by 3.6 s.
		banner.OnLockedClicked();
		EngineHost.StepSeconds(3.4f);
		Assert.True(banner.ui_root.activeSelf);
		EngineHost.StepSeconds(0.2f);
		Assert.False(banner.ui_root.activeSelf);
	}

	[Fact]
	public void SpriteShowsTheMachineAndGreysWhenVipLockedOrDownloading()
	{
		Color grey = new Color(0.5f, 0.5f, 0.5f);
		root.updateButtonDisplay(State.lockedVipLevel);
		Assert.Equal(("Vampire", "Vampire_title", 1), (plain.spriteName, title.spriteName, title.depth));
		// A VIP-level lock greys the plain sprite while the title stays enabled at depth 1.
		Assert.Equal((grey, true), (plain.color, title.enabled));

		manager.machines[0].Downloading = true;
		root.updateButtonDisplay(State.available, true);
		// Downloading greys the sprite even in the available state, and clearing the flag restores
		// white.
		Assert.Equal(grey, plain.color);
		manager.machines[0].Downloading = false;
		root.updateButtonDisplay(State.available, true);
		Assert.Equal(Color.white, plain.color);

		atlas.spriteList.Clear();
		root.updateButtonDisplay(State.lockedLevel);
		// When the atlas lacks the names, both sprites are disabled and the plain sprite keeps the
		// name.
		Assert.Equal(("Vampire", false, false), (plain.spriteName, plain.enabled, title.enabled));
	}

	[Fact]
	public void FreePreviewCountsDownThenRelocksTheMachine()
	{
		DateTimeCheat clock = Make("Debug").AddComponent<DateTimeCheat>();
		Heard heard = Heard.Listen("OnDataReady");
		manager.machines[0].freePreview = true;
		// A device whose calendar is not the Gregorian one saves the start for the invariant read back.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("th-TH");
		manager.OnCheckMachineButtonStates();

		Assert.Equal(State.freePreview, root.currentState);
		Assert.Equal("[FFFFFF]NEW![-] UNLOCKED FOR", unlock.newUnlockedForLabel.text);
		Assert.StartsWith("Vampire," + DateTime.UtcNow.Year + "-", PlayerPrefs.GetString(MachineNewTemporaryUnlock.PREFS_machineNameToTemporaryTestTime_Key));
		EngineHost.Step(10);
		// Ten frames after the start, the countdown reads just under 1 day 24 hours, that is,
		// nearly 48 hours left.
		Assert.Matches("^1 : 23 : 59 : 5[0-9]$", unlock.unlockedTime.text);

		clock.AddDays(2);
		// Two days later the preview has expired. The machine relocks and a single OnDataReady is
		// posted.
		EngineHost.Step(10);
		Assert.Equal(State.lockedLevel, root.currentState);
		Assert.Equal(new[] { "OnDataReady" }, heard.names);
		Assert.True(MachineNewTemporaryUnlock.isTemporaryTimeExpired("Vampire"));
		// Expiry is tracked per machine name, so an unknown name is not expired.
		Assert.False(MachineNewTemporaryUnlock.isTemporaryTimeExpired("Zombie"));
	}

	[Fact]
	public void SavedPreviewStartIsReadBack()
	{
		// The start is written 30 hours back plus half a second, in the same format the unlock
		// saves.
		string started = DateTime.UtcNow.AddHours(-30).AddSeconds(0.5).ToString("yyyy-MM-dd HH:mm:ss.fff");
		PlayerPrefs.SetString(MachineNewTemporaryUnlock.PREFS_machineNameToTemporaryTestTime_Key, "Vampire," + started + ",");
		manager.machines[0].freePreview = true;
		manager.OnCheckMachineButtonStates();

		Assert.Equal(State.freePreview, root.currentState);
		// 48 − 30 leaves 18 hours. The extra half second keeps the display from dropping to
		// 17:59:59.
		Assert.Equal("0 : 18 : 0 : 0", unlock.unlockedTime.text);
	}
}
