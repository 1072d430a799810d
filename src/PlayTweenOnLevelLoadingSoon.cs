using UnityEngine;

public class PlayTweenOnLevelLoadingSoon : MonoBehaviour
{
	public UITweener[] tweeners;
	
	// this object might only exist while unloading, so use the messages to start the tweers
	public bool onMenuLoadingSoon = false;
	
	public bool onLevelLoadingSoon = true;

	void Start()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "OnLevelLoadingSoon");
		NotificationCenter.DefaultCenter.AddObserver(this, "OnMenuLoadingSoon");
		
		// Replaces any tweeners set in the inspector with the ones on this object.
		tweeners = GetComponents<UITweener>();
	}

	void OnLevelLoadingSoon()
	{
		if (onLevelLoadingSoon)
		{
			PlayTweens();
		}
	}

	void OnMenuLoadingSoon()
	{
		if (onMenuLoadingSoon)
		{
			PlayTweens();
		}
	}

	void PlayTweens()
	{
		foreach (UITweener tweener in tweeners)
		{
			// Enabling first lets a tweener that was switched off still run.
			tweener.enabled = true;
			tweener.Play(true);
		}
	}
}
