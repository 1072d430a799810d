/// <summary>
/// Mac specific purchases bridge
/// </summary>
public class MacPurchasesBridge : PurchasesBridge
{
    /// <summary>
    /// Adds nothing; all purchase behaviour comes from PurchasesBridge.
    /// </summary>
    public MacPurchasesBridge(InAppPurchasesManager manager)
        : base(manager)
    {
    }
}
