using UnityEngine;

/// <summary>
/// The player's score in the top bar (credits and level), and the QA switches for how experience is earned.
/// </summary>
public class PlayerScore : MonoSingleton<PlayerScore>
{
	public UILabel creditsLabel;
	public UILabel levelLabel;
	/// <summary>QA: experience comes very fast.</summary>
	public bool forceFastExp;
	/// <summary>QA: no experience comes.</summary>
	public bool forceNoExp;

	public void SetCredits(decimal credits)
	{
		App.Player.credits = credits;
		creditsLabel.text = credits.ToString(Game.numberFormatInt);
	}

	public void UpdatePlayerLevelText()
	{
		levelLabel.text = App.Player.level.ToString();
	}
}
