// Stand-in for the app's component that starts the ad network SDKs. It keeps which networks it started.
using UnityEngine;

public class AdsComponent : MonoBehaviour
{
	public bool ChartboostInitialized;
	public bool AppLovinInitialized;

	public void InitializeChartboost() { ChartboostInitialized = true; }

	public void InitializeAppLovin() { AppLovinInitialized = true; }
}
