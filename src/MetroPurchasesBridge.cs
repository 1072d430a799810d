/// <summary>
/// Windows Store specific purchases bridge
/// </summary>
public class MetroPurchasesBridge : PurchasesBridge
{
    /// <summary>
    /// Adds nothing; all purchase behaviour comes from PurchasesBridge.
    /// </summary>
    public MetroPurchasesBridge(InAppPurchasesManager manager)
        : base(manager)
    {
    }
}
