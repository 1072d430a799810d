using UnityEngine;

/// <summary>
/// The clubs welcome bonus card; its collect button takes the bonus through the club screen.
/// </summary>
public class WelcomeBonusPlate : MonoBehaviour
{
	public UILabel amountLabel;
	public GameObject collectButton;

	void Awake()
	{
		UIEventListener.Get(collectButton).onClick += go => MonoSingleton<UIClub>.Instance.HandleClubBonusCollect(ClubRewardType.WELCOME);
	}

	void OnEnable()
	{
		amountLabel.text = ClubManager.WelcomeBonus.ToString(Game.numberFormatInt);
	}
}
