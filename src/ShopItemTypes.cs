/// <summary>
/// SShopItemInfo.type values other than the card bags of EShopItemCardBagType.
/// </summary>
public enum ShopItemTypes
{
    SI_PVE_EVENT_CARD_BOX = 7,
}
