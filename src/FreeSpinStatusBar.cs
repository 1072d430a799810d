using UnityEngine;

public class FreeSpinStatusBar : MonoBehaviour
{
	public UILabel spinsRemainingLabel;

	public UILabel[] moreSpinsRemainingLabel;

	public CountUpLabel[] spinsTotalWonLabel;

	public TweenPosition spinHUDTween;

	public GameObject freeSpin2XLabel;

	public GameObject freeSpin3XLabel;

	public UILabel oddsLabel;

	public GameObject freeSpinCoinDestination;

	private void OnEnable()
	{
	}

	public void SetTotalWinLabel(decimal totalWin)
	{
		// All count-up displays get the same total; an empty array updates none.
		for (int i = 0; i < spinsTotalWonLabel.Length; i++)
		{
			spinsTotalWonLabel[i].SetText(totalWin);
		}
	}

	/// <summary>
	/// Sets both the label at the top of the screen (only visible in FreeSpin / Special Big Win)
	/// and the larger label in the bottom-left corner (viusible at all times).
	/// </summary>
	public void SetSpinsRemainingLabel(int spins)
	{
		spinsRemainingLabel.text = spins.ToString();

		// Each larger label mirrors the top label's count; an empty array leaves only the top one
		// set.
		for (int i = 0; i < moreSpinsRemainingLabel.Length; i++)
		{
			moreSpinsRemainingLabel[i].text = spins.ToString();
		}
	}
}
