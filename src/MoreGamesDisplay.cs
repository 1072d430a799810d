/*
 * Shows one of two objects depending on MoreGamesBonusManager.CanShowMoreGames and fills the label
 * with its installed-games ratio text, refreshing it on enable and whenever refreshRatio fires.
 */
using UnityEngine;

public class MoreGamesDisplay : MonoBehaviour 
{
		[SerializeField]
		private GameObject withCounter;
		[SerializeField]
		private GameObject noCounter;
		public UILabel gameCount;

	void	Awake()
		{
			// This branch returns before subscribing, so refreshRatio never updates this label.
			if(!MoreGamesBonusManager.CanShowMoreGames)
			{
				if(noCounter != null)
				{
					NGUITools.SetActive(noCounter, true);
				}
				if(withCounter != null)
				{
					NGUITools.SetActive(withCounter, false);
				}
				return;
			}

			if(noCounter != null)
			{
				NGUITools.SetActive(noCounter, false);
			}
			if(withCounter != null)
			{
				NGUITools.SetActive(withCounter, true);
			}
			
			OnInstalledAppsResponded();
			// This is a static event, so OnDestroy must unsubscribe or the event keeps calling a
			// destroyed component.
			MoreGamesBonusManager.refreshRatio += OnInstalledAppsResponded;
		}

	void	OnDestroy()
		{
			MoreGamesBonusManager.refreshRatio -= OnInstalledAppsResponded;
		}

	void	OnEnable()
		{
			OnInstalledAppsResponded();
		}
	
	public void	OnInstalledAppsResponded()
		{
			gameCount.text = MoreGamesBonusManager.GamesInstalledRatio;
		}
	
}
