/// <summary>
/// Which shop Panel_ShopHome shows.
/// </summary>
public enum ShopHomeType
{
    ShopHomeType_VIP,
    ShopHomeType_PVP,
    ShopHomeType_Boss,
    ShopHomeType_LostIsLand,
    ShopHOmeType_Guild,
}
