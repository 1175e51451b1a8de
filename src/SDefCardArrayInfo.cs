/// <summary>
/// Describes a defence card array as leaderSlot followed by the item list. The int is written
/// first, so Read must take the slot before the list.
/// </summary>
public class SDefCardArrayInfo
{
    public int leaderSlot;

    public vectorItemInfos iteminfos;

    public SDefCardArrayInfo()
    {
        iteminfos = new vectorItemInfos();
    }

    public static void Write(Packet os, SDefCardArrayInfo v)
    {
        os.WriteInt(v.leaderSlot);
        vectorItemInfos.Write(os, v.iteminfos);
    }

    public static void Read(Packet ins, out SDefCardArrayInfo v)
    {
        v = new SDefCardArrayInfo();
        v.leaderSlot = ins.ReadInt();
        vectorItemInfos.Read(ins, out v.iteminfos);
    }
}
