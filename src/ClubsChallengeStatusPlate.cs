using UnityEngine;

/// <summary>
/// The card of the club challenge that ended: both clubs' points. Its button ends it through the club
/// screen, which credits the reward when the player's club won.
/// </summary>
public class ClubsChallengeStatusPlate : MonoBehaviour
{
	public UILabel resultLabel;
	public GameObject doneButton;

	void Awake()
	{
		UIEventListener.Get(doneButton).onClick += Done;
	}

	void OnEnable()
	{
		Challenge result = ChallengeManager.Instance.lastResult;
		if (result != null)
			resultLabel.text = result.clubScore.ToString(Game.numberFormatInt) + " - " + result.oppoClubScore.ToString(Game.numberFormatInt);
	}

	private void Done(GameObject sender)
	{
		Challenge result = ChallengeManager.Instance.lastResult;
		MonoSingleton<UIClub>.Instance.HandleChallengerResultDone(result.clubScore > result.oppoClubScore, result.reward);
	}
}
