/// <summary>
/// Holds one item purchase: item ID, type code, unsigned count and currency code. Write and Read
/// move these as int, int, uint and signed byte, in that order.
/// </summary>
public class SBuyItemInfo
{
    public int itemID;

    public int eType;

    public uint count;

    public sbyte currencyType;

    public SBuyItemInfo()
    {
    }

    public static void Write(Packet os, SBuyItemInfo v)
    {
        os.WriteInt(v.itemID);
        os.WriteInt(v.eType);
        os.WriteUint(v.count);
        os.WriteInt8(v.currencyType);
    }

    public static void Read(Packet ins, out SBuyItemInfo v)
    {
        v = new SBuyItemInfo();
        v.itemID = ins.ReadInt();
        v.eType = ins.ReadInt();
        v.count = ins.ReadUint();
        v.currencyType = ins.ReadInt8();
    }
}
