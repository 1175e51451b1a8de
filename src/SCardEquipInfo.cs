/// <summary>
/// Stores an equipment ID and its level and writes them as two ints in that order, which Read reads
/// back the same way.
/// </summary>
public class SCardEquipInfo
{
    public int equipID;

    public int equipLevel;

    public SCardEquipInfo()
    {
    }

    public static void Write(Packet os, SCardEquipInfo v)
    {
        os.WriteInt(v.equipID);
        os.WriteInt(v.equipLevel);
    }

    public static void Read(Packet ins, out SCardEquipInfo v)
    {
        v = new SCardEquipInfo();
        v.equipID = ins.ReadInt();
        v.equipLevel = ins.ReadInt();
    }
}
