/*
 * Runs DoAwake once on Awake and forwards the OnDataReady notification to DoOnDataReady after
 * that.
 */
using UnityEngine;

public class OnDataReadySubscriber : MonoBehaviour 
{
	private bool _initialized = false;

	private void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "OnDataReady");
		InitializeSelf();
	}

	private void InitializeSelf()
	{
		if(!_initialized)
		{
			DoAwake();
			// Set after DoAwake, so a notification fired during DoAwake is ignored.
			_initialized = true;
		}
	}

	private void OnDataReady()
	{
		if(!_initialized)
		{
			return;
		}

		DoOnDataReady();
	}

	protected virtual void DoAwake()
	{}

	protected virtual void DoOnDataReady()
	{}
}
