/*
 * Keeps one persistent component that, shortly after start or on request, acts on pending deeplink
 * state held in static DeeplinkComponent fields. Start and SimulateStart both go through
 * QueryDeeplinkComponent, which schedules DoDeeplinkLogic 1.75 seconds later. A flag stops a
 * second run from being scheduled while one is pending. A required app update shows a store prompt
 * and ends the run. Otherwise any pending reward, perk, window, scene and profile action is
 * handled in that order, and each handler clears its field.
 */
using System;
using UnityEngine;

public class DeeplinkDelegate : MonoBehaviour
{
	/// <summary>
	/// True from scheduling until DoDeeplinkLogic runs, so repeated queries in that window add no
	/// extra run.
	/// </summary>
	private bool isAsyncing;

	private static DeeplinkDelegate _instance = null;

	private void Awake()
	{
		// A later duplicate removes only this component, not its GameObject, and leaves the first
		// instance in place.
		if (_instance != null)
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		base.gameObject.name = "DeeplinkDelegate";
		_instance = this;
	}

	private void OnDestroy()
	{
		if (Application.isPlaying)
		{
			NotificationCenter.DefaultCenter.RemoveObserver(this, "OnDeeplinkNotification");
		}
	}

	public static void SimulateStart(bool forceShow = false)
	{
		if (_instance == null)
		{
			Debug.LogWarning("CS:::null");
			return;
		}
		if (forceShow)
		{
			// Makes the next run take the update-prompt branch instead of handling rewards or
			// actions.
			DeeplinkComponent.MustUpdate = true;
		}
		_instance.QueryDeeplinkComponent();
	}

	private void Start()
	{
		QueryDeeplinkComponent();
	}

	public void QueryDeeplinkComponent()
	{
		if (!isAsyncing)
		{
			isAsyncing = true;
			MonoSingletonSelfGenerating<AsyncExecution>.Instance.Async(DoDeeplinkLogic, 1.75f);
		}
	}

	private void DoDeeplinkLogic()
	{
		// Reset before the checks so a new query can schedule another run.
		isAsyncing = false;
		if (DeeplinkComponent.MustUpdate)
		{
			DeeplinkComponent.MustUpdate = false;
			UpdateAppPrompt.Show(Localization.Localize("update_to_claim_gift"), Localization.Localize("OK"), GetStoreURL(), false);
			// Returning here leaves rewards and other actions pending for a later run.
			return;
		}
		if (DeeplinkComponent.CurrentReward != null && DeeplinkComponent.CurrentReward.Count > 0)
		{
			ShowRewards();
		}
		// -1 marks "no perk pending"; ApplyInGameModifier writes it back once the sale is granted.
		if (DeeplinkComponent.Perk != -1)
		{
			ApplyInGameModifier();
		}
		if (DeeplinkComponent.Monolith != null)
		{
			OpenMonolithWindow();
		}
		if (DeeplinkComponent.Scene != null)
		{
			ShowScene();
		}
		if (DeeplinkComponent.ProfileAction != null)
		{
			ShowProfile();
		}
	}

	private void ShowRewards()
	{
		ShowRewardsDelayed();
	}

	private void ShowScene()
	{
		// Scene is cleared only when ShowScene reports success, so a failed attempt is retried on
		// the next run.
		if (ShowSceneManager.ShowScene(DeeplinkComponent.Scene))
		{
			ShowSceneCallback();
		}
	}

	private void ShowRewardsDelayed()
	{
		AwardController.Instance.AddAward(DeeplinkComponent.CurrentReward);
		DeeplinkComponent.CurrentReward = null;
	}

	private void ShowSceneCallback()
	{
		DeeplinkComponent.Scene = null;
	}

	private void ApplyInGameModifier()
	{
		// The stored integer is cast straight to the SaleType enum.
		SaleType saleType = (SaleType)DeeplinkComponent.Perk;
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(saleType, DeeplinkComponent.PerkDuration);
		DeeplinkComponent.Perk = -1;
	}

	private void OpenMonolithWindow()
	{
		switch (DeeplinkComponent.Monolith)
		{
		case "LimitedTimePerksWindow":
			if (!(DefaultHandler<TimedSalesHandler>.Instance == null) && DefaultHandler<TimedSalesHandler>.Instance.GetAllActiveTimedSalesForCurrentMode().Count > 0)
			{
				ConnectionlessPopupManager.EnableWindow<LimitedTimePerksWindow>();
			}
			break;
		}
		// Cleared for any name, including when no window opens because no timed sales are active.
		DeeplinkComponent.Monolith = null;
	}

	private void ShowProfile()
	{
		if (DeeplinkComponent.ProfileAction == "wallpost")
		{
			UIPlayerProfileHandler.ShowPlayerProfile("me", ProfileTab.WallPost);
		}
		// Cleared for every action, even ones other than "wallpost" that do nothing.
		DeeplinkComponent.ProfileAction = null;
	}

	private static string GetStoreURL()
	{
		return App.Storage.getKnobs().getUpdatePromptConfiguration().getString("android_url", string.Empty);
	}
}
