// Stand-in for the Google Play billing plug-in's purchase record.
public class GooglePurchase
{
    public enum GooglePurchaseState
    {
        Purchased,
    }

    public string productId;

    public GooglePurchaseState purchaseState;

    public string originalJson;

    public string signature;

    public override string ToString()
    {
        return "<GooglePurchase> productId: " + productId + ", purchaseState: " + purchaseState;
    }
}
