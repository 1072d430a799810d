/// <summary>
/// The ad networks by name: Chartboost and Applovin, with No_Ads for none.
/// </summary>
public enum AdNetwork
{
	Chartboost,
	Applovin,
	No_Ads
}
