/*
 * Base streak banner: Show posts OnHideBetControls and activates this object, and Hide posts
 * OnShowBetControls and deactivates it. Both methods are virtual.
 */
using UnityEngine;

public class WildStreakMessage : MonoBehaviour
{
	public virtual void Show()
	{
		NotificationCenter.DefaultCenter.PostNotification(this, "OnHideBetControls");
		NGUITools.SetActive(gameObject, true);
	}
	
	public virtual void Hide()
	{
		NotificationCenter.DefaultCenter.PostNotification(this, "OnShowBetControls");
		NGUITools.SetActive(gameObject, false);
	}
}
