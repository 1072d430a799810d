using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The card of club rewards waiting to be collected, shown one at a time in the order added. The
/// collect button takes the reward shown through the club screen.
/// </summary>
public class ClubBonusPlate : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel amountLabel;
	public GameObject collectButton;

	private class Reward
	{
		public ClubRewardType type;
		public decimal amount;
		public int level;
	}

	private readonly List<Reward> rewards = new List<Reward>();

	public int pendingRewards
	{
		get { return rewards.Count; }
	}

	void Awake()
	{
		UIEventListener.Get(collectButton).onClick += Collect;
	}

	/// <summary>level is the milestone passed for the milestone rewards, else the place that pays.</summary>
	public void AddReward(ClubRewardType type, decimal amount, int level)
	{
		rewards.Add(new Reward { type = type, amount = amount, level = level });
	}

	public void ClearRewards()
	{
		rewards.Clear();
	}

	public void SetInfo()
	{
		Reward reward = rewards[0];
		switch (reward.type)
		{
			case ClubRewardType.YESTERDAY_MILESTONE:
				titleLabel.text = "Yesterday's Milestone " + (reward.level + 1);
				break;
			case ClubRewardType.MILESTONE:
				titleLabel.text = "Milestone " + (reward.level + 1);
				break;
			case ClubRewardType.MVP:
				titleLabel.text = Ordinal.GetOrdinalFormat(reward.level) + " Club MVP";
				break;
			default:
				titleLabel.text = Ordinal.GetOrdinalFormat(reward.level) + " Place Club";
				break;
		}
		amountLabel.text = reward.amount.ToString(Game.numberFormatInt);
	}

	private void Collect(GameObject sender)
	{
		if (rewards.Count == 0)
			return;
		Reward reward = rewards[0];
		rewards.RemoveAt(0);
		MonoSingleton<UIClub>.Instance.HandleClubBonusCollect(reward.type, reward.level);
	}
}
