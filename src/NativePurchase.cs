/// <summary>
/// A purchase as a store answers it: the package bought with the store's proof, or why it failed.
/// </summary>
public class NativePurchase
{
	public string Sku;
	public string Signature;
	public string OriginalJson;
	public NativePurchaseErrorCode ErrorCode;
	public string ErrorMessage;

	public NativePurchase()
	{
	}

	public NativePurchase(NativePurchaseErrorCode errorCode, string errorMessage)
	{
		ErrorCode = errorCode;
		ErrorMessage = errorMessage;
	}
}
