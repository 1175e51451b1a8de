/// <summary>
/// Holds a card set's collected ID and serializes it as one int, the same layout SCardCollectInfo
/// uses.
/// </summary>
public class SCardSetCollectInfo
{
    public int ID;

    public SCardSetCollectInfo()
    {
    }

    public static void Write(Packet os, SCardSetCollectInfo v)
    {
        os.WriteInt(v.ID);
    }

    public static void Read(Packet ins, out SCardSetCollectInfo v)
    {
        v = new SCardSetCollectInfo();
        v.ID = ins.ReadInt();
    }
}
