/*
 * Extends WildStreakMessage with tweened entry and exit for two layouts, a regular group and a
 * free-spins group. ShowFreeSpins also hides the scene object registered as
 * spins_remaining_sharknado and keeps it in a field so the close coroutine can turn it back on.
 * The isFreeSpins flag set there picks which position tween plays in reverse on close. Hide waits
 * for that tween before deactivating and restoring the bet controls.
 */
using UnityEngine;
using System.Collections;

public class StackStreakMessage : WildStreakMessage
{
	[SerializeField] private TweenPosition tweenposition;
	[SerializeField] private TweenPosition tweenpositionFreeSpins;
	[SerializeField] private TweenScale tweenscale;
	[SerializeField] private bool isFreeSpins;
	[SerializeField] private GameObject regularGroup;	
	[SerializeField] private GameObject FreeSpinsGroup;
	
	private GameObject spinsRemainSharknado;	
	
	public void ShowFreeSpins()
	{
		isFreeSpins = true;
		FreeSpinsGroup.SetActive(true);
		regularGroup.SetActive(false);
		tweenscale.Play(true);
		tweenpositionFreeSpins.Play(true);
		spinsRemainSharknado = TransformPositionManager.Instance.GetGameObject("spins_remaining_sharknado");
		if (spinsRemainSharknado != null)
		{
			NGUITools.SetActive(spinsRemainSharknado, false);
		}
		
		Show();
	}
	
	public void ShowRegular()
	{
		FreeSpinsGroup.SetActive(false);
		regularGroup.SetActive(true);
		Show();
		tweenposition.Play(true);
	}
	
	/// <summary>
	/// Returns early when already inactive. StartCoroutine does not run on an inactive object, and
	/// a second close would post OnShowBetControls again.
	/// </summary>
	public override void Hide()
	{
		if (!gameObject.activeSelf)
		{
			return;
		}
		StartCoroutine(PlayAndClose());
	}
	
	private IEnumerator PlayAndClose()
	{
		if (isFreeSpins)
		{
			tweenpositionFreeSpins.Play(false);
			if (spinsRemainSharknado != null)
			{
				NGUITools.SetActive(spinsRemainSharknado, true);
			}
		}
		else
		{
			tweenposition.Play(false);	
		}
		
		// The wait uses the regular tweenposition's timing for both layouts. For example, delay
		// 0.2 and duration 0.5 wait 0.71 seconds.
		yield return new WaitForSeconds(tweenposition.delay + tweenposition.duration + 0.01f);
		NotificationCenter.DefaultCenter.PostNotification(this, "OnShowBetControls");
		isFreeSpins = false;
		NGUITools.SetActive(gameObject, false);
		tweenscale.Play(false);
	}
}
