/// <summary>
/// What a caller of PELDERIXInAppPurchases.PurchaseItem implements to hear how the purchase ended.
/// </summary>
public interface IGSSInAppPurchases
{
	void PurchaseSuccessful(string sku);
	void PurchaseFailed(string sku);
}
