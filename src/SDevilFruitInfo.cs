/// <summary>
/// Names a source bag, a slot and a count. Write and Read serialize them as byte, uint and uint,
/// and both must keep that order.
/// </summary>
public class SDevilFruitInfo
{
    public byte srcbagID;

    public uint srcslot;

    public uint count;

    public SDevilFruitInfo()
    {
    }

    public static void Write(Packet os, SDevilFruitInfo v)
    {
        os.WriteByte(v.srcbagID);
        os.WriteUint(v.srcslot);
        os.WriteUint(v.count);
    }

    public static void Read(Packet ins, out SDevilFruitInfo v)
    {
        v = new SDevilFruitInfo();
        v.srcbagID = ins.ReadByte();
        v.srcslot = ins.ReadUint();
        v.count = ins.ReadUint();
    }
}
