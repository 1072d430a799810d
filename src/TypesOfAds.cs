/// <summary>
/// Two ad kinds, PRESTITIAL and INTERSTITIAL, with enum values 0 and 1.
/// </summary>
public enum TypesOfAds
{
	PRESTITIAL,
	INTERSTITIAL
}
