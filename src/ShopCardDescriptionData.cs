/// <summary>
/// One row of shopCardBag.description: what a card draw can give. Columns: 0 Id, 1 SType (the
/// draw: 1 or 2; 3, the PvE event's box, is the server's), 2 Type (the list it is shown in: 1 to
/// 3), 3 PropId, 4 PropNum.
/// </summary>
public class ShopCardDescriptionData
{
    public ShopCardDescriptionData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        SType = int.Parse(itemInfoList[1]);
        Type = int.Parse(itemInfoList[2]);
        PropId = int.Parse(itemInfoList[3]);
        PropNum = int.Parse(itemInfoList[4]);
    }

    public int Id { get; private set; }

    public int SType { get; private set; }

    public int Type { get; private set; }

    public int PropId { get; private set; }

    public int PropNum { get; private set; }
}
