using UnityEngine;

/// <summary>
/// Holds the club challenge running today and the last one that ended, both as the club sync sent
/// them. The ended one's reward counts as collected once saved so, for that challenge id.
/// </summary>
public class ChallengeManager : MonoSingletonSelfGenerating<ChallengeManager>
{
	private const string collectedKey = "ClubChallengeRewardCollected";

	public Challenge currentChallenge;
	public Challenge lastResult;

	public Challenge GetCurrentChallenge()
	{
		return currentChallenge;
	}

	public bool getChallengerRewardCollected()
	{
		return lastResult == null || PlayerPrefs.GetString(collectedKey) == lastResult.id;
	}

	public void SaveChallengeRewardCollected()
	{
		if (lastResult == null)
			return;
		PlayerPrefs.SetString(collectedKey, lastResult.id);
		PlayerPrefs.Save();
	}
}
