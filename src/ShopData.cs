/// <summary>
/// One row of shop.PVP, shop.LS or shop.Raidboss as the merit shops read it. The same rows are
/// read as ShopHomeData too, so both share one layout: 0 ID, 1 ItemID, 2 Count, 3 Money (price),
/// 4 Type (the goods' place in the shop, 1 to 32, one bit of the bought-state mask), and the
/// ShopHomeData columns after it.
/// </summary>
public class ShopData
{
    public ShopData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        ItemID = int.Parse(itemInfoList[1]);
        Count = int.Parse(itemInfoList[2]);
        Money = int.Parse(itemInfoList[3]);
        Type = int.Parse(itemInfoList[4]);
    }

    public int ID { get; private set; }

    public int ItemID { get; private set; }

    public int Count { get; private set; }

    public int Money { get; private set; }

    public int Type { get; private set; }
}
