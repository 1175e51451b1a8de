/// <summary>
/// One deck position: the bag slot of the card placed there, and whether it leads the deck.
/// </summary>
public class SCardArrayCardInfo
{
    public int slot;

    public bool isLeader;

    public SCardArrayCardInfo()
    {
    }

    public static void Write(Packet os, SCardArrayCardInfo v)
    {
        os.WriteInt(v.slot);
        os.WriteBool(v.isLeader);
    }

    public static void Read(Packet ins, out SCardArrayCardInfo v)
    {
        v = new SCardArrayCardInfo();
        v.slot = ins.ReadInt();
        v.isLeader = ins.ReadBool();
    }
}
