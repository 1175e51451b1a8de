/// <summary>
/// One row of a home shop (shop.VIP, shop.PVP, shop.Raidboss, shop.LS, shop.Guild). Columns:
/// 0 ID, 1 ItemID (0 when the goods are a gift pack), 2 Count, 3 Money (normal price), 4 the
/// ShopData Type (not read here), 5 Sgold (sale price during an event), 6 Normalbuycount,
/// 7 Ebuycount (buys allowed normally and during an event), 8 VipLevel (VIP level needed, or guild
/// level in the guild shop), 9 GiftId, 10 ActivitiesGiveGiftId (extra gift during an event, 0 for
/// none), 11 Rate (discount shown, in percent). Columns after 3 may be left off and read as 0.
/// </summary>
public class ShopHomeData
{
    public ShopHomeData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        ItemID = int.Parse(itemInfoList[1]);
        Count = int.Parse(itemInfoList[2]);
        Money = int.Parse(itemInfoList[3]);
        Sgold = Optional(itemInfoList, 5);
        Normalbuycount = Optional(itemInfoList, 6);
        Ebuycount = Optional(itemInfoList, 7);
        VipLevel = Optional(itemInfoList, 8);
        GiftId = Optional(itemInfoList, 9);
        ActivitiesGiveGiftId = Optional(itemInfoList, 10);
        Rate = Optional(itemInfoList, 11);
    }

    static int Optional(string[] itemInfoList, int column)
    {
        return column < itemInfoList.Length && itemInfoList[column].Length > 0 ? int.Parse(itemInfoList[column]) : 0;
    }

    public int ID { get; private set; }

    public int ItemID { get; private set; }

    public int Count { get; private set; }

    public int Money { get; private set; }

    public int Sgold { get; private set; }

    public int Normalbuycount { get; private set; }

    public int Ebuycount { get; private set; }

    public int VipLevel { get; private set; }

    public int GiftId { get; private set; }

    public int ActivitiesGiveGiftId { get; private set; }

    public int Rate { get; private set; }
}
