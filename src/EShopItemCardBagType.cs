/// <summary>
/// SShopItemInfo.type of the six card bags of the card shop (see also ShopItemTypes).
/// </summary>
public enum EShopItemCardBagType
{
    ESTP_NormalLevel = 1,
    ESTP_NormalAppear = 2,
    ESTP_NormalHistory = 3,
    ESTP_SpecialLevel = 4,
    ESTP_SpecialAppear = 5,
    ESTP_SpecialHistory = 6,
}
