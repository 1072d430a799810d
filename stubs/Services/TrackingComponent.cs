// Stand-in for the game's analytics tracking component. It keeps only why the app is about to pause,
// which the analytics read when it does.
using UnityEngine;

public class TrackingComponent : MonoBehaviour
{
	public enum AppPauseIntent
	{
		Ads
	}

	public static AppPauseIntent CurrentIntent;
}
