/// <summary>
/// Where an interstitial is asked for; each context has its own filters in AdsWrapper.
/// </summary>
public enum InterstitialContext
{
	EXTERNAL_FEATURE,
	MAIN_LOOP,
	OOCFLOW
}
