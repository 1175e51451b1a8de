/// <summary>
/// Serializes one collected card entry as a single int ID, with Read building a fresh instance.
/// </summary>
public class SCardCollectInfo
{
    public int ID;

    public SCardCollectInfo()
    {
    }

    public static void Write(Packet os, SCardCollectInfo v)
    {
        os.WriteInt(v.ID);
    }

    public static void Read(Packet ins, out SCardCollectInfo v)
    {
        v = new SCardCollectInfo();
        v.ID = ins.ReadInt();
    }
}
