using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The client side of clubs. Each request goes to the server through App.ApiRequester; what it answers
/// is kept here and the screens are told by notification ("OnClubSyncResponse",
/// "OnClubLeaderboardResponse", "OnClubWallPostResponse") whose data is the answer, with "success" and,
/// on failure, "error".
/// Milestones: milestone n is reached at FirstMilestone * 2^(n-1) club points in a day. Passing from
/// milestone i to i+1 pays each member getRewardForMilestone(i), collected one milestone at a time.
/// </summary>
public class ClubManager : MonoSingletonSelfGenerating<ClubManager>
{
	public const decimal FirstMilestone = 1000m;
	public const decimal MilestoneReward = 1000m;
	public const decimal WelcomeBonus = 10000m;
	// Credits for a place in yesterday's leaderboard: 1st, 2nd and 3rd, then every place to 10th.
	private static readonly decimal[] rankRewards = { 100000m, 50000m, 25000m };
	private const decimal topTenReward = 10000m;

	/// <summary>The player's club; empty until the first sync.</summary>
	public static ClubInfo userClubInfo = new ClubInfo();
	public static ClubInfo visitedClubInfo;
	/// <summary>True until the player collects the clubs welcome bonus.</summary>
	public static bool UserIsClubsNoob;
	/// <summary>True when the last sync was the first of a new club day.</summary>
	public static bool hasRolledOver;

	public bool responseSuccessSync;
	public List<ClubStat> leaderboard;
	public List<ClubStat> leaderboardPrev;
	public int clubPrevLeaderboardRank;

	// Rewards still to collect. The milestone fields are club points: collected up to, and reached.
	public decimal availableClubMvpBonus;
	public decimal availableClubRankBonus;
	public decimal availableClubMilestoneBonus;
	public decimal availablePrevClubMilestoneBonus;
	public decimal curr_collected_milestone;
	public decimal curr_total_milestone;
	public decimal prev_collected_milestone;
	public decimal prev_total_milestone;

	/// <summary>The club points each sync sent, for the debug panel.</summary>
	public List<string> DebugTraceClubPoints = new List<string>();

	/// <summary>
	/// Sends the club points earned since the last sync and reads back the player's club and rewards.
	/// A silent sync tells no screen.
	/// </summary>
	public void sync(bool silent, int clubPoints)
	{
		if (clubPoints > 0)
			DebugTraceClubPoints.Add("+" + clubPoints + " club points");
		App.ApiRequester.Request("club/sync", new Hashtable { { "points", clubPoints } }, response =>
		{
			responseSuccessSync = Succeeded(response);
			if (responseSuccessSync)
				ApplySync(response);
			if (!silent)
				Post("OnClubSyncResponse", response);
		});
	}

	/// <summary>Reads another club into visitedClubInfo.</summary>
	public void GetClubInformation(string publicId)
	{
		App.ApiRequester.Request("club/info", new Hashtable { { "id", publicId } }, response =>
		{
			if (Succeeded(response))
				visitedClubInfo = (ClubInfo)response["club"];
			Post("OnClubSyncResponse", response);
		});
	}

	/// <summary>Moves the player to the club; the answer is a sync of the club joined.</summary>
	public void JoinClub(string publicId)
	{
		App.ApiRequester.Request("club/join", new Hashtable { { "id", publicId } }, response =>
		{
			if (Succeeded(response))
				ApplySync(response);
			Post("OnClubSyncResponse", response);
		});
	}

	public void GetLeaderboards()
	{
		App.ApiRequester.Request("club/leaderboards", null, response =>
		{
			if (Succeeded(response))
			{
				leaderboard = Stats((List<ClubInfo>)response["today"], false);
				leaderboardPrev = Stats((List<ClubInfo>)response["yesterday"], true);
			}
			Post("OnClubLeaderboardResponse", response);
		});
	}

	/// <summary>Reads the club's wall into the club info the screens hold for it.</summary>
	public void GetClubWallPosts(string publicId)
	{
		App.ApiRequester.Request("club/wallposts", new Hashtable { { "id", publicId } }, response =>
		{
			if (Succeeded(response))
			{
				foreach (ClubInfo club in new ClubInfo[] { userClubInfo, visitedClubInfo })
				{
					if (club != null && club.publicId == publicId)
						club.wallPosts = (List<ClubWallPost>)response["posts"];
				}
			}
			Post("OnClubWallPostResponse", response);
		});
	}

	private static bool Succeeded(Hashtable response)
	{
		return (bool)response["success"];
	}

	private void Post(string name, Hashtable response)
	{
		NotificationCenter.DefaultCenter.PostNotification(this, name, response);
	}

	private void ApplySync(Hashtable response)
	{
		userClubInfo = (ClubInfo)response["club"];
		UserIsClubsNoob = !(bool)response["welcome_collected"];
		hasRolledOver = (bool)response["rolled_over"];
		clubPrevLeaderboardRank = (int)response["prev_rank"];
		availableClubMvpBonus = (decimal)response["mvp_bonus"];
		availableClubRankBonus = (decimal)response["rank_bonus"];
		curr_collected_milestone = (decimal)response["collected_milestone"];
		prev_collected_milestone = (decimal)response["prev_collected_milestone"];
		curr_total_milestone = userClubInfo.score;
		prev_total_milestone = userClubInfo.prevScore;
		ChallengeManager.Instance.currentChallenge = (Challenge)response["challenge"];
		ChallengeManager.Instance.lastResult = (Challenge)response["challenge_result"];
		UpdateMilestoneBonuses();
	}

	/// <summary>The leaderboard rows, in the server's order, with the reward of each place.</summary>
	private List<ClubStat> Stats(List<ClubInfo> clubs, bool yesterday)
	{
		List<ClubStat> stats = new List<ClubStat>();
		for (int i = 0; i < clubs.Count; i++)
		{
			bool own = userClubInfo != null && clubs[i].publicId == userClubInfo.publicId;
			if (own && yesterday)
				clubPrevLeaderboardRank = i + 1;
			stats.Add(new ClubStat(clubs[i].publicId, i + 1, clubs[i].name, yesterday ? clubs[i].prevScore : clubs[i].score, own, getClubRankReward(i + 1)));
		}
		return stats;
	}

	/// <summary>Posts on the club's wall the player has not seen; the count seen is saved per club.</summary>
	public static int NewClubPosts(ClubInfo club)
	{
		return Mathf.Max(0, club.wallPosts.Count - PlayerPrefs.GetInt(SeenPostsKey(club)));
	}

	public static void ClearNewClubPosts(ClubInfo club)
	{
		PlayerPrefs.SetInt(SeenPostsKey(club), club.wallPosts.Count);
	}

	private static string SeenPostsKey(ClubInfo club)
	{
		return "ClubPostsSeen_" + club.publicId;
	}

	public int getMilestoneFromClubsScore(decimal score)
	{
		int level = 0;
		while (Threshold(level + 1) <= score)
			level++;
		return level;
	}

	public decimal lastThreshold(decimal score)
	{
		return Threshold(getMilestoneFromClubsScore(score));
	}

	public decimal nextThreshold(decimal score)
	{
		return Threshold(getMilestoneFromClubsScore(score) + 1);
	}

	public decimal getRewardForMilestone(int level)
	{
		return MilestoneReward * (level + 1);
	}

	public decimal getClubRankReward(int rank)
	{
		if (rank < 1 || rank > 10)
			return 0;
		return rank <= rankRewards.Length ? rankRewards[rank - 1] : topTenReward;
	}

	private static decimal Threshold(int level)
	{
		decimal threshold = level > 0 ? FirstMilestone : 0;
		for (int i = 1; i < level; i++)
			threshold *= 2;
		return threshold;
	}

	private void UpdateMilestoneBonuses()
	{
		availableClubMilestoneBonus = RewardsBetween(curr_collected_milestone, curr_total_milestone);
		availablePrevClubMilestoneBonus = RewardsBetween(prev_collected_milestone, prev_total_milestone);
	}

	private decimal RewardsBetween(decimal collected, decimal reached)
	{
		decimal sum = 0;
		for (int i = getMilestoneFromClubsScore(collected); i < getMilestoneFromClubsScore(reached); i++)
			sum += getRewardForMilestone(i);
		return sum;
	}

	public void ClubsWelcomeBonusCollect()
	{
		UserIsClubsNoob = false;
		Collect(ClubRewardType.WELCOME, WelcomeBonus, 0);
	}

	public void collectYesterdayClubMilestoneBonus(int level)
	{
		prev_collected_milestone = Math.Max(prev_collected_milestone, Threshold(level + 1));
		Collect(ClubRewardType.YESTERDAY_MILESTONE, getRewardForMilestone(level), prev_collected_milestone);
	}

	public void collectClubMilestoneBonus(int level)
	{
		curr_collected_milestone = Math.Max(curr_collected_milestone, Threshold(level + 1));
		Collect(ClubRewardType.MILESTONE, getRewardForMilestone(level), curr_collected_milestone);
	}

	public void collectClubRankBonus()
	{
		decimal amount = availableClubRankBonus;
		availableClubRankBonus = 0;
		Collect(ClubRewardType.TOP_CLUB_RANK, amount, 0);
	}

	public void collectClubMvpBonus()
	{
		decimal amount = availableClubMvpBonus;
		availableClubMvpBonus = 0;
		Collect(ClubRewardType.MVP, amount, 0);
	}

	/// <summary>Credits the reward and tells the server it is taken (mark: the milestone points now collected).</summary>
	private void Collect(ClubRewardType type, decimal amount, decimal mark)
	{
		UpdateMilestoneBonuses();
		App.Player.AddCredits(amount, "ClubsReward");
		App.ApiRequester.Request("club/collect", new Hashtable { { "type", type }, { "mark", mark } }, null);
	}
}
