/// <summary>
/// One row of conversionnum.Touchstone: the n-th gold-for-coins exchange of the day. Columns:
/// 0 ID (1, 2, 3, ... without gaps), 1 NeedGold, 2 ChangeCoin.
/// </summary>
public class TouchstoneData
{
    public TouchstoneData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        NeedGold = int.Parse(itemInfoList[1]);
        ChangeCoin = int.Parse(itemInfoList[2]);
    }

    public int ID { get; private set; }

    public int NeedGold { get; private set; }

    public int ChangeCoin { get; private set; }
}
