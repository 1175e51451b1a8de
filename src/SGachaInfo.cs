/// <summary>
/// Holds a gacha item ID with its leftCount and MaxCount, written as three ints in that order.
/// Nothing here keeps leftCount within MaxCount.
/// </summary>
public class SGachaInfo
{
    public int itemID;

    public int leftCount;

    public int MaxCount;

    public SGachaInfo()
    {
    }

    public static void Write(Packet os, SGachaInfo v)
    {
        os.WriteInt(v.itemID);
        os.WriteInt(v.leftCount);
        os.WriteInt(v.MaxCount);
    }

    public static void Read(Packet ins, out SGachaInfo v)
    {
        v = new SGachaInfo();
        v.itemID = ins.ReadInt();
        v.leftCount = ins.ReadInt();
        v.MaxCount = ins.ReadInt();
    }
}
