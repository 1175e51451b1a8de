/// <summary>
/// Holds one shop entry as six ints, written and read in declaration order: ID, type, moneyType,
/// price, totalTime and lastRanomCardTime. No field is a string or a collection, so nothing in Read
/// depends on a count taken from the stream.
/// </summary>
public class SShopItemInfo
{
    public int ID;

    public int type;

    public int moneyType;

    public int price;

    public int totalTime;

    public int lastRanomCardTime;

    public SShopItemInfo()
    {
    }

    public static void Write(Packet os, SShopItemInfo v)
    {
        os.WriteInt(v.ID);
        os.WriteInt(v.type);
        os.WriteInt(v.moneyType);
        os.WriteInt(v.price);
        os.WriteInt(v.totalTime);
        os.WriteInt(v.lastRanomCardTime);
    }

    public static void Read(Packet ins, out SShopItemInfo v)
    {
        v = new SShopItemInfo();
        v.ID = ins.ReadInt();
        v.type = ins.ReadInt();
        v.moneyType = ins.ReadInt();
        v.price = ins.ReadInt();
        v.totalTime = ins.ReadInt();
        v.lastRanomCardTime = ins.ReadInt();
    }
}
