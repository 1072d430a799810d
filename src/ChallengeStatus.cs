using UnityEngine;

/// <summary>
/// Shows whether the player's club is ahead in today's club challenge.
/// </summary>
public class ChallengeStatus : MonoBehaviour
{
	public GameObject winningGroup;
	public GameObject losingGroup;

	public void ChangeStatusUI(bool winning)
	{
		NGUITools.SetActive(winningGroup, winning);
		NGUITools.SetActive(losingGroup, !winning);
	}
}
