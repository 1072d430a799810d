/// <summary>
/// Why a store purchase failed; only a player cancelling is named.
/// </summary>
public enum NativePurchaseErrorCode
{
	User_Cancelled
}
