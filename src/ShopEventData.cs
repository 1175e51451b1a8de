/// <summary>
/// One row of shop.Event: goods sold during an event. Columns: 0 ID, 1 ItemID, 2 Count,
/// 3 MoneyType (the item id of the money: 99999 coins, 100000 gold, ...), 4 OrigPrice, 5 Money (event price), 6 BuyCount
/// (buys allowed).
/// </summary>
public class ShopEventData
{
    public ShopEventData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        ItemID = int.Parse(itemInfoList[1]);
        Count = int.Parse(itemInfoList[2]);
        MoneyType = int.Parse(itemInfoList[3]);
        OrigPrice = int.Parse(itemInfoList[4]);
        Money = int.Parse(itemInfoList[5]);
        BuyCount = int.Parse(itemInfoList[6]);
    }

    public int ID { get; private set; }

    public int ItemID { get; private set; }

    public int Count { get; private set; }

    public int MoneyType { get; private set; }

    public int OrigPrice { get; private set; }

    public int Money { get; private set; }

    public int BuyCount { get; private set; }
}
