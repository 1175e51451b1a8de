/// <summary>
/// Holds an item ID and Count pair, written as two ints with the ID first. It is the element type
/// stored in VecItemInfoSimple.
/// </summary>
public class itemInfoSimple
{
    public int itemID;

    public int Count;

    public itemInfoSimple()
    {
    }

    public static void Write(Packet os, itemInfoSimple v)
    {
        os.WriteInt(v.itemID);
        os.WriteInt(v.Count);
    }

    public static void Read(Packet ins, out itemInfoSimple v)
    {
        v = new itemInfoSimple();
        v.itemID = ins.ReadInt();
        v.Count = ins.ReadInt();
    }
}
