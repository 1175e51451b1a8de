/// <summary>
/// Describes one bag by its int ID, uint capacity and item list, serialized in that order. The
/// list's encoding is left to vectorItemInfos.
/// </summary>
public class SBagInfo
{
    public int bagID;

    public uint capacity;

    public vectorItemInfos iteminfos;

    public SBagInfo()
    {
        iteminfos = new vectorItemInfos();
    }

    public static void Write(Packet os, SBagInfo v)
    {
        os.WriteInt(v.bagID);
        os.WriteUint(v.capacity);
        vectorItemInfos.Write(os, v.iteminfos);
    }

    public static void Read(Packet ins, out SBagInfo v)
    {
        v = new SBagInfo();
        v.bagID = ins.ReadInt();
        v.capacity = ins.ReadUint();
        vectorItemInfos.Read(ins, out v.iteminfos);
    }
}
