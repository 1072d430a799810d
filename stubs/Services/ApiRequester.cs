// Stand-in for the game's API client (App.ApiRequester) and the club server it talks to. The server's
// clubs (members, scores, wall posts), the player's club record and club challenges live in memory
// here, and a request is answered from them `latency` seconds later on the game clock, as a network
// answer arrives. A sync places a player who is in no club into a club that has room. The host makes
// the server unreachable (reachable = false: Reachable() says so and answers fail) or silent
// (answers = false: no answer comes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ApiRequester
{
	public bool reachable = true;
	public bool answers = true;
	public float latency = 0.2f;

	public readonly List<ClubInfo> clubs = new List<ClubInfo>();

	// The player's record on the server: club, rewards collected or granted, and its club's challenges.
	public string playerId = "player";
	public string playerName = "Player";
	public string userClubId;
	public bool welcomeCollected;
	public bool rolledOver;
	public decimal mvpBonus;
	public decimal rankBonus;
	public decimal collectedMilestone;
	public decimal prevCollectedMilestone;
	public Challenge challenge;
	public Challenge challengeResult;

	public bool Reachable()
	{
		return reachable;
	}

	public void Request(string call, Hashtable args, Action<Hashtable> answer)
	{
		AsyncExecution.Instance.Async(() =>
		{
			if (!answers)
				return;
			Hashtable response = reachable ? Answer(call, args) : Failure("No connection");
			if (answer != null)
				answer(response);
		}, latency);
	}

	public ClubInfo AddClub(string publicId, string name, decimal score, decimal prevScore, int maxMembers)
	{
		ClubInfo club = new ClubInfo { publicId = publicId, name = name, score = score, prevScore = prevScore, maxMembers = maxMembers };
		clubs.Add(club);
		return club;
	}

	/// <summary>Moves the player to the club, as the join call does.</summary>
	public Hashtable Join(string publicId)
	{
		ClubInfo club = Find(publicId);
		if (club == null)
			return Failure("Club not found");
		if (club.members.Count >= club.maxMembers)
			return Failure("Club is full");
		ClubInfo old = Find(userClubId);
		if (old != null)
			old.members.RemoveAll(m => m.id == playerId);
		club.members.Add(new ClubMemberInfo { id = playerId, name = playerName });
		userClubId = publicId;
		return Sync(0);
	}

	private Hashtable Answer(string call, Hashtable args)
	{
		string id = args != null ? args["id"] as string : null;
		switch (call)
		{
			case "club/sync":
				return Sync((int)args["points"]);
			case "club/join":
				return Join(id);
			case "club/info":
				return Find(id) == null ? Failure("Club not found") : Success("club", Copy(Find(id)));
			case "club/wallposts":
				return Find(id) == null ? Failure("Club not found") : Success("posts", new List<ClubWallPost>(Find(id).wallPosts));
			case "club/leaderboards":
				Hashtable boards = Success("today", Ranked(false).Select(Copy).ToList());
				boards["yesterday"] = Ranked(true).Select(Copy).ToList();
				return boards;
			case "club/collect":
				return Collect((ClubRewardType)args["type"], (decimal)args["mark"]);
		}
		return Failure("Unknown call " + call);
	}

	private Hashtable Sync(int points)
	{
		ClubInfo club = Find(userClubId);
		if (club == null)
		{
			// A player in no club is placed in a club that has room.
			club = clubs.Find(c => c.members.Count < c.maxMembers);
			if (club == null)
				return Failure("Not in a club");
			club.members.Add(new ClubMemberInfo { id = playerId, name = playerName });
			userClubId = club.publicId;
		}
		club.score += points;
		club.members.Find(m => m.id == playerId).score += points;
		Hashtable response = Success("club", Copy(club));
		response["welcome_collected"] = welcomeCollected;
		response["rolled_over"] = rolledOver;
		rolledOver = false;
		response["prev_rank"] = Ranked(true).IndexOf(club) + 1;
		response["mvp_bonus"] = mvpBonus;
		response["rank_bonus"] = rankBonus;
		response["collected_milestone"] = collectedMilestone;
		response["prev_collected_milestone"] = prevCollectedMilestone;
		response["challenge"] = challenge;
		response["challenge_result"] = challengeResult;
		return response;
	}

	private Hashtable Collect(ClubRewardType type, decimal mark)
	{
		switch (type)
		{
			case ClubRewardType.WELCOME: welcomeCollected = true; break;
			case ClubRewardType.MVP: mvpBonus = 0; break;
			case ClubRewardType.TOP_CLUB_RANK: rankBonus = 0; break;
			case ClubRewardType.MILESTONE: collectedMilestone = mark; break;
			case ClubRewardType.YESTERDAY_MILESTONE: prevCollectedMilestone = mark; break;
		}
		return Success(null, null);
	}

	private ClubInfo Find(string publicId)
	{
		return clubs.Find(c => c.publicId == publicId);
	}

	private List<ClubInfo> Ranked(bool yesterday)
	{
		return clubs.OrderByDescending(c => yesterday ? c.prevScore : c.score).ToList();
	}

	/// <summary>The club as sent to the player: members best first with their places, and the club's own place.</summary>
	private ClubInfo Copy(ClubInfo club)
	{
		List<ClubMemberInfo> members = club.members.OrderByDescending(m => m.score)
			.Select((m, i) => new ClubMemberInfo { id = m.id, name = m.name, score = m.score, rank = i + 1, prevRank = m.prevRank }).ToList();
		return new ClubInfo
		{
			publicId = club.publicId, name = club.name, score = club.score, prevScore = club.prevScore,
			rank = Ranked(false).IndexOf(club) + 1, maxMembers = club.maxMembers, isUserClub = club.publicId == userClubId,
			members = members, userMemberInfo = members.Find(m => m.id == playerId),
			wallPosts = new List<ClubWallPost>(club.wallPosts)
		};
	}

	private static Hashtable Success(string key, object value)
	{
		Hashtable response = new Hashtable { { "success", true } };
		if (key != null)
			response[key] = value;
		return response;
	}

	private static Hashtable Failure(string error)
	{
		return new Hashtable { { "success", false }, { "error", error } };
	}
}
