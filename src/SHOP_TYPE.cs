/// <summary>
/// Shop ids for RequestPlayerShopInfo; the card shop is 1.
/// </summary>
public enum SHOP_TYPE
{
    SHOP_TYPE_ACTIVITY = 2,
}
