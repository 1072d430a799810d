/*
 * Tests the club screen UIClub and its ranking view against a fake ApiRequester holding three
 * clubs, with the player a member of "red". Screen builds the screen's object tree as the clubs
 * scene holds it, with Fill giving each referenced field an object of its own, then steps engine
 * time so the server's answers arrive. The tests click buttons, step time again and read labels
 * and active flags through fields looked up by name. The club manager, player and scene are
 * static, so ResetStatics runs both in the constructor and in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ClubTests : SceneTest
{
	readonly ApiRequester server = new ApiRequester();
	readonly ClubInfo red;

	/// <summary>
	/// AddClub takes id, name, today's score, yesterday's score and capacity, as the ranking and
	/// join tests read them: red has 12,500 today, 3,000 yesterday and room for 5, and blue is full
	/// with one member.
	/// </summary>
	public ClubTests()
	{
		ResetStatics();
		App.ApiRequester = server;
		Game.currentScene = Game.GameScenes.clubs;
		// The popup is filled like the screen, so its labels and buttons exist when a test reads
		// them.
		EngineHost.RegisterResource("NoConnectionPopup", EngineHost.Prefab("Popup", go => Fill(go.AddComponent<NoConnectionPopup>())));
		server.AddClub("blue", "Blue Moon", 20000, 500, 1).members.Add(new ClubMemberInfo { id = "b", name = "Bo" });
		red = server.AddClub("red", "Big Red", 12500, 3000, 5);
		red.members.Add(new ClubMemberInfo { id = "a", name = "Ann", score = 900 });
		red.wallPosts.Add(new ClubWallPost { author = "Ann", message = "hi" });
		red.wallPosts.Add(new ClubWallPost { author = "Ann", message = "go" });
		server.AddClub("green", "Green", 100, 8000, 5);
		// The player joins red; with the welcome bonus already taken, its plate stays hidden
		// unless a test clears welcomeCollected.
		server.Join("red");
		server.welcomeCollected = true;
	}

	public override void Dispose()
	{
		ResetStatics();
		base.Dispose();
	}

	/// <summary>The player's club as the game starts it, read before any test runs.</summary>
	static ClubInfo startClub;

	/// <summary>
	/// Runs once when the test assembly loads, before any test or ResetStatics, so startClub holds
	/// the club the game itself starts with.
	/// </summary>
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void ReadStartClub() { startClub = ClubManager.userClubInfo; }

	static void ResetStatics()
	{
		App.ApiRequester = new ApiRequester();
		App.Player = new Player();
		// Each test begins with that club, not with one a previous test synced.
		ClubManager.userClubInfo = startClub;
		ClubManager.visitedClubInfo = null;
		ClubManager.UserIsClubsNoob = ClubManager.hasRolledOver = false;
		NavigationTracker.Instance = new NavigationTracker();
		SLCWrapper.loadedLevels.Clear();
		Game.currentScene = default(Game.GameScenes);
	}

	/// <summary>
	/// Gives each unset GameObject or component field a child object of its own (two for an array),
	/// filled the same way, as the scene file sets them.
	/// </summary>
	internal static Component Fill(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		{
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			// Skipped: private fields without SerializeField, fields ending in "Prefab", fields
			// already set, and fields whose type is neither GameObject nor a concrete component;
			// with DeclaredOnly, inherited fields are not looked at.
			if ((f.IsPrivate && !f.IsDefined(typeof(SerializeField))) || f.Name.EndsWith("Prefab") || f.GetValue(c) != null
				|| !(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) || t.IsAbstract) continue;
			Array a = Array.CreateInstance(t, f.FieldType.IsArray ? 2 : 1);
			for (int i = 0; i < a.Length; i++)
			{
				// Each object is a child of the component's own object, named after the field and
				// its index, as "clubRankButtons0" and "clubRankButtons1"; a component added to it
				// is filled the same way.
				GameObject go = Make(f.Name + i, c.gameObject);
				a.SetValue(t == typeof(GameObject) ? go : Fill(go.AddComponent(t)), i);
			}
			f.SetValue(c, f.FieldType.IsArray ? a : a.GetValue(0));
		}
		return c;
	}

	static T F<T>(object o, string field) { return (T)EngineHost.GetField(o, field); }

	/// <summary>
	/// Reads activeSelf, the object's own flag, whatever its parents are.
	/// </summary>
	static bool On(object o, string field) { return F<Component>(o, field).gameObject.activeSelf; }

	/// <summary>The club screen with its ranking view (hidden), as the clubs scene holds it.</summary>
	static UIClub Screen(float seconds = 0.5f)
	{
		UIClub ui = Load(() =>
		{
			UIClub c = (UIClub)Fill(Make("Club").AddComponent<UIClub>());
			// The boards and the tab button are plain GameObject fields, so Fill gave them no
			// components; these are added here.
			Fill(F<GameObject>(c, "myMembersBoard").AddComponent<UIClubsBoard>());
			Fill(F<GameObject>(c, "otherMembersBoard").AddComponent<UIClubsBoard>());
			F<GameObject>(c, "clubMembersTabButton").AddComponent<UICheckbox>();
			// The members tab is up: the own members board shows, the other club's board and the chat are hidden.
			EngineHost.SetField(c, "membersClubBoard", F<GameObject>(c, "myMembersBoard").GetComponent<UIClubsBoard>());
			F<GameObject>(c, "otherMembersBoard").SetActive(false);
			F<UIClubsChatBoard>(c, "chatClubBoard").gameObject.SetActive(false);
			GameObject rankingView = F<GameObject>(c, "clubsRanking");
			rankingView.SetActive(false);
			Component ranking = Fill(rankingView.AddComponent<UIClubCompetitiveRanking>());
			// Set by hand because Fill skips fields whose names end in "Prefab".
			EngineHost.SetField(ranking, "ClubRankPlatePrefab", EngineHost.Prefab("Plate", go => Fill(go.AddComponent<UIClubRankPlate>())));
			return c;
		});
		// Half a second by default, enough for the first sync here;
		// EnablingTheScreenSyncsTheClubBehindTheSpinnerAndShowsIt passes 0.1 to catch the spinner
		// still up.
		EngineHost.StepSeconds(seconds);
		return ui;
	}

	static GameObject Obj(UIClub ui, string field) { return F<GameObject>(ui, field); }

	static NoConnectionPopup Popup() { return UnityEngine.Object.FindObjectOfType<NoConnectionPopup>(); }

	[Fact]
	public void EnablingTheScreenSyncsTheClubBehindTheSpinnerAndShowsIt()
	{
		UIClub ui = Screen(0.1f);
		Assert.True(Obj(ui, "spinnyLoadyScreen").activeSelf);
		EngineHost.StepSeconds(1.2f);
		Assert.False(Obj(ui, "spinnyLoadyScreen").activeSelf);
		// The chat count of 2 is red's two wall posts.
		Assert.Equal(new[] { "Big Red", "4", "12.5K", "8000", "16K", "2nd", "2" }, new[] { ui.clubNameLabel.text, ui.milestoneLevel.text,
			ui.tickXPLabel.text, ui.xpStartRangeLabel.text, ui.xpEndRangeLabel.text, F<UILabel[]>(ui, "clubRankNumberLabels")[1].text,
			F<UILabel>(ui, "chatNotificationsCountLabel").text });
		// 12,500 lies in milestone 4, from 8,000 to 16,000, so the slider gives (12500 - 8000) /
		// (16000 - 8000) = 0.5625.
		Assert.Equal(0.5625f, ui.xpSlider.GetComponent<UISlider>().sliderValue, 3);
		Assert.True(Obj(ui, "myMembersBoard").activeSelf);
		Assert.False(Obj(ui, "otherMembersBoard").activeSelf);
		// Members are listed by score, Ann with 900 before the player with 0.
		Assert.Equal("1st Ann 900\n2nd Player 0", Obj(ui, "myMembersBoard").GetComponent<UIClubsBoard>().listLabel.text);
		Assert.True(Obj(ui, "rewardGroup").activeSelf);
		Assert.False(On(ui, "joinClub"));
		// Yesterday's milestones 0 and 1, today's 0 to 3: the rewards card is shown.
		ClubBonusPlate rewards = F<ClubBonusPlate>(ui, "clubReward");
		Assert.Equal((true, 6, "Yesterday's Milestone 1", "1,000"), (rewards.gameObject.activeSelf, rewards.pendingRewards, rewards.titleLabel.text, rewards.amountLabel.text));
		Assert.False(On(ui, "welcomeBonusPlate") || On(ui, "milestonePlateGO") || On(ui, "clubsChallengeStatusPlate"));
	}

	[Fact]
	public void APlayerInNoClubIsPlacedInOneWithRoomAndOfferedTheWelcomeBonus()
	{
		red.members.RemoveAll(m => m.id == server.playerId);
		server.userClubId = null;
		server.welcomeCollected = false;
		UIClub ui = Screen();
		Assert.Null(Popup());
		// Blue is full at one member; the server places the player in red.
		Assert.Equal(("Big Red", "red"), (ui.clubNameLabel.text, server.userClubId));
		Assert.True(On(ui, "welcomeBonusPlate"));
	}

	[Fact]
	public void APendingClubIdBeforeAnySyncShowsThatClubWhichThePlayerJoins()
	{
		// The id is pending before the screen's first sync, so green shows as another club with a
		// join button.
		UIClub.LoadExternalClub("green");
		UIClub ui = Screen();
		JoinClub join = F<JoinClub>(ui, "joinClub");
		Assert.Equal(("Green", "0/5", ""), (ui.clubNameLabel.text, join.membersLabel.text, F<UILabel>(ui, "chatNotificationsCountLabel").text));
		Assert.True(Obj(ui, "otherMembersBoard").activeSelf && join.gameObject.activeSelf);
		Assert.False(Obj(ui, "myMembersBoard").activeSelf || Obj(ui, "rewardGroup").activeSelf);
		// Joining shows the spinner until the answer comes; then green is the player's club, with
		// the player as its only member.
		Click(join.joinButton);
		Assert.True(Obj(ui, "spinnyLoadyScreen").activeSelf);
		EngineHost.StepSeconds(0.5f);
		Assert.Equal(("Green", true), (ui.clubNameLabel.text, ClubManager.userClubInfo.isUserClub));
		Assert.Equal("1st Player 0", Obj(ui, "myMembersBoard").GetComponent<UIClubsBoard>().listLabel.text);
		Assert.False(join.gameObject.activeSelf);
	}

	[Fact]
	public void TheOwnClubIdIsShownFromCacheAndOpensTheDailyReportAfterARollover()
	{
		EngineHost.RegisterResource("UIClubsDailyReport", EngineHost.Prefab("Report", go => go.AddComponent<UIClubsDailyReport>()));
		// With rolledOver set and this sync run first, the daily report opens between 2.6 and 2.8
		// seconds after the screen starts.
		server.rolledOver = true;
		MonoSingletonSelfGenerating<ClubManager>.Instance.sync(true, 0);
		EngineHost.StepSeconds(0.5f);
		UIClub.LoadExternalClub("red");
		UIClub ui = Screen(2.6f);
		Assert.Equal("Big Red", ui.clubNameLabel.text);
		Assert.Null(UnityEngine.Object.FindObjectOfType<UIClubsDailyReport>());
		EngineHost.StepSeconds(0.2f);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<UIClubsDailyReport>());
	}

	[Fact]
	public void AMissingFailedOrUnreachableAnswerShowsTheNoConnectionPopup()
	{
		// With no answers, the popup appears between 7.9 and 8.1 seconds after the screen starts,
		// hides the spinner and logs one warning.
		server.answers = false;
		UIClub ui = Screen(7.9f);
		Assert.Null(Popup());
		EngineHost.StepSeconds(0.2f);
		Assert.Equal("Connection failed. Please try again.", Popup().messageLabel.text);
		Assert.False(Obj(ui, "spinnyLoadyScreen").activeSelf);
		Assert.Single(EngineHost.Logged(LogType.Warning));

		server.answers = true;
		ui.ShowUserClub();
		EngineHost.StepSeconds(0.5f);
		ui.ShowClub("blue");
		EngineHost.StepSeconds(0.5f);
		Click(F<JoinClub>(ui, "joinClub").joinButton);
		EngineHost.StepSeconds(0.5f);
		// Blue, full at one member, answers the join this way.
		Assert.Equal("Club is Full", Popup().messageLabel.text);

		UnityEngine.Object.DestroyImmediate(Popup().gameObject);
		// With the server unreachable, the popup comes at once, with no time stepped.
		server.reachable = false;
		ui.ShowUserClub();
		Assert.NotNull(Popup());
	}

	[Fact]
	public void ThePopupRetriesOrGoesBackToTheMainMenu()
	{
		// Unreachable from the start: the popup names ClubsScene as its origin, and no club is
		// shown until Retry once the network is back.
		EngineHost.SetReachability(NetworkReachability.NotReachable);
		UIClub ui = Screen();
		Assert.Equal(("ClubsScene", ""), (Popup().origin, ui.clubNameLabel.text));
		EngineHost.SetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
		Click(Popup().retryButton);
		EngineHost.StepSeconds(0.5f);
		Assert.Equal("Big Red", ui.clubNameLabel.text);
		Assert.Null(Popup());

		NoConnectionPopup.ShowPopup("Store");
		Click(Popup().mainMenuButton);
		NoConnectionPopup.ShowPopup("ClubsScene");
		Click(Popup().mainMenuButton);
		// Only the ClubsScene popup's button loads Generic_MainMenu; the one from Store adds no
		// level.
		Assert.Equal(new[] { "Generic_MainMenu" }, SLCWrapper.loadedLevels);
	}

	[Fact]
	public void TheButtonsSwitchRankingsAndInfoAndMembersAndChat()
	{
		UIClub ui = Screen();
		// Rank button 1 swaps the main view and the members and chat area for the ranking, and its
		// back button swaps them back.
		Click(F<GameObject[]>(ui, "clubRankButtons")[1]);
		Assert.Equal((false, false, true), (Obj(ui, "clubMain").activeSelf, Obj(ui, "clubMembersChatParent").activeSelf, Obj(ui, "clubsRanking").activeSelf));
		Click(F<GameObject>(Obj(ui, "clubsRanking").GetComponent<UIClubCompetitiveRanking>(), "backButton"));
		Assert.Equal((true, true, false), (Obj(ui, "clubMain").activeSelf, Obj(ui, "clubMembersChatParent").activeSelf, Obj(ui, "clubsRanking").activeSelf));

		// A post added after the first sync is shown once the chat tab syncs, and opening the chat
		// clears the notification count.
		red.wallPosts.Add(new ClubWallPost { author = "Bo", message = "gg" });
		Click(F<GameObject[]>(ui, "clubToggleTabsButtons")[1]);
		EngineHost.StepSeconds(0.5f);
		Assert.Equal("Ann: hi\nAnn: go\nBo: gg", F<UIClubsChatBoard>(ui, "chatClubBoard").postsLabel.text);
		Assert.Equal((true, false, ""), (On(ui, "chatClubBoard"), Obj(ui, "myMembersBoard").activeSelf, F<UILabel>(ui, "chatNotificationsCountLabel").text));
		Click(F<GameObject[]>(ui, "clubToggleTabsButtons")[0]);
		Assert.Equal((false, true), (On(ui, "chatClubBoard"), Obj(ui, "myMembersBoard").activeSelf));
	}

	[Fact]
	public void EachBonusIsCollectedIntoTheCredits()
	{
		server.welcomeCollected = false;
		(server.mvpBonus, server.rankBonus, server.collectedMilestone) = (500, 50000, 2000);
		// prevRank 1 brings the 1st Club MVP bonus of 500 alongside the rank bonus of 50,000.
		red.members.Find(m => m.id == server.playerId).prevRank = 1;
		UIClub ui = Screen();
		WelcomeBonusPlate welcome = F<WelcomeBonusPlate>(ui, "welcomeBonusPlate");
		Assert.Equal((true, "10,000"), (welcome.gameObject.activeSelf, welcome.amountLabel.text));
		Click(welcome.collectButton);
		ClubBonusPlate rewards = F<ClubBonusPlate>(ui, "clubReward");
		List<string> titles = new List<string>();
		// Each click collects the card shown and moves on to the next, until the card hides.
		while (rewards.gameObject.activeSelf)
		{
			titles.Add(rewards.titleLabel.text);
			Click(rewards.collectButton);
		}
		Assert.Equal(new[] { "Yesterday's Milestone 1", "Yesterday's Milestone 2", "1st Club MVP", "2nd Place Club", "Milestone 3", "Milestone 4" }, titles);
		// Welcome 10,000, yesterday's milestones 1,000 and 2,000, MVP 500, rank 50,000 and today's
		// milestones 3,000 and 4,000 add up to 70,500.
		Assert.Equal(10000m + 1000 + 2000 + 500 + 50000 + 3000 + 4000, App.Player.credits);
		Assert.True(On(ui, "milestonePlateGO"));
		// The server knows they are taken: the next sync offers none.
		ui.ShowUserClub();
		EngineHost.StepSeconds(0.5f);
		Assert.True(On(ui, "milestonePlateGO"));
	}

	[Fact]
	public void AWonChallengeIsCreditedAndMarkedCollected()
	{
		// The running challenge at 10 to 20 is losing; the finished one, 900 to 400, pays 5,000.
		server.challenge = new Challenge { clubScore = 10, oppoClubScore = 20 };
		server.challengeResult = new Challenge { id = "c7", clubScore = 900, oppoClubScore = 400, reward = 5000 };
		UIClub ui = Screen();
		Assert.Equal((true, false), (Obj(ui, "clubChallengeGroup").activeSelf, Obj(ui, "clubNoChallengeGroup").activeSelf));
		Assert.True(F<ChallengeStatus>(ui, "clubChallengeStatus").losingGroup.activeSelf);
		ClubsChallengeStatusPlate plate = F<ClubsChallengeStatusPlate>(ui, "clubsChallengeStatusPlate");
		Assert.Equal((true, "900 - 400"), (plate.gameObject.activeSelf, plate.resultLabel.text));
		Click(plate.doneButton);
		Assert.Equal(5000m, App.Player.credits);
		Assert.False(plate.gameObject.activeSelf);
		// After Done, the next sync does not offer the result again.
		ui.ShowUserClub();
		EngineHost.StepSeconds(0.5f);
		Assert.False(plate.gameObject.activeSelf);
	}

	static string[] Texts(UIClubCompetitiveRanking ranking, Func<UIClubRankPlate, string> text)
	{
		// Plates are read in child order under LeaderBoardGrid.
		return F<UITable>(ranking, "LeaderBoardGrid").GetComponentsInChildren<UIClubRankPlate>().Select(text).ToArray();
	}

	[Fact]
	public void TheRankingShowsTodaysAndYesterdaysLeaderboards()
	{
		UIClub ui = Screen();
		Click(F<GameObject[]>(ui, "clubRankButtons")[0]);
		EngineHost.StepSeconds(0.5f);
		UIClubCompetitiveRanking ranking = Obj(ui, "clubsRanking").GetComponent<UIClubCompetitiveRanking>();
		UIClubRankPlate own = F<UIClubRankPlate>(ranking, "userClubRankPlater");
		// Plates are named by their index, padded to three digits; today's list is ordered by
		// today's score and pays 100,000, 50,000 and 25,000.
		Assert.Equal(new[] { "000_ClubRankPlate", "001_ClubRankPlate", "002_ClubRankPlate" }, Texts(ranking, p => p.name));
		Assert.Equal(new[] { "Blue Moon 1st 100,000", "Big Red 2nd 50,000", "Green 3rd 25,000" }, Texts(ranking, p => p.nameLabel.text + " " + p.rankLabel.text + " " + p.rewardLabel.text));
		Assert.Equal(("2nd", "12,500", "50,000", true), (own.rankLabel.text, own.scoreLabel.text, own.rewardLabel.text, own.userClubMark.activeSelf));
		Assert.Equal(("Yesterday's Results", "Today's Club Rankings"), (F<UILabel>(ranking, "ButtonLabel").text, F<UILabel>(ranking, "HeaderLabel").text));
		Assert.True(F<GameObject>(ranking, "childTween").activeSelf);

		// The switch shows yesterday's list, ordered by yesterday's score, where red is 2nd with
		// 3,000, and swaps the button and header texts.
		Click(F<GameObject>(ranking, "switchLeaderBoardButton"));
		Assert.Equal(new[] { "Green 8,000", "Big Red 3,000", "Blue Moon 500" }, Texts(ranking, p => p.nameLabel.text + " " + p.scoreLabel.text));
		Assert.Equal(("2nd", "3,000"), (own.rankLabel.text, own.scoreLabel.text));
		Assert.Equal(("Current Rankings", "Yesterday's Results"), (F<UILabel>(ranking, "ButtonLabel").text, F<UILabel>(ranking, "HeaderLabel").text));

		// UpdatePlates replaces the plates rather than adding to them.
		ranking.UpdatePlates(new List<ClubStat> { new ClubStat("x", 1, "Solo", 1, false, 0) });
		Assert.Equal(new[] { "Solo" }, Texts(ranking, p => p.nameLabel.text));
	}

	[Fact]
	public void TheRankingListsTheClubsWhileThePlayersClubIsUnknown()
	{
		UIClub ui = Screen();
		ClubManager.userClubInfo = null;
		Click(F<GameObject[]>(ui, "clubRankButtons")[0]);
		EngineHost.StepSeconds(0.5f);
		UIClubCompetitiveRanking ranking = Obj(ui, "clubsRanking").GetComponent<UIClubCompetitiveRanking>();
		Assert.Equal(new[] { "Blue Moon", "Big Red", "Green" }, Texts(ranking, p => p.nameLabel.text));
		Assert.Equal("Yesterday's Results", F<UILabel>(ranking, "ButtonLabel").text);
		Assert.True(F<GameObject>(ranking, "childTween").activeSelf);
	}

	[Fact]
	public void TheRankingBuildsNoPlatesOutsideTheClubsSceneAndAFailedAnswerShowsThePopup()
	{
		UIClub ui = Screen();
		// Leaving the clubs scene before the click means no plates are built and an error is
		// logged; the unreachable server then brings the popup, still from ClubsScene.
		Game.currentScene = Game.GameScenes.Lobby;
		Click(F<GameObject[]>(ui, "clubRankButtons")[0]);
		server.reachable = false;
		EngineHost.StepSeconds(0.5f);
		Assert.Empty(Texts(Obj(ui, "clubsRanking").GetComponent<UIClubCompetitiveRanking>(), p => p.name));
		Assert.Contains(EngineHost.Logged(LogType.Error), e => e.Contains("outside of clubs scene"));
		Assert.Equal("ClubsScene", Popup().origin);
	}
}
