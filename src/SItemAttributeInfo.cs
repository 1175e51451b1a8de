/// <summary>
/// Pairs a one-byte attribute ID with a uint value. Write emits WriteByte then WriteUint, so the ID
/// is limited to 0 through 255.
/// </summary>
public class SItemAttributeInfo
{
    public byte attrID;

    public uint attrVal;

    public SItemAttributeInfo()
    {
    }

    public static void Write(Packet os, SItemAttributeInfo v)
    {
        os.WriteByte(v.attrID);
        os.WriteUint(v.attrVal);
    }

    public static void Read(Packet ins, out SItemAttributeInfo v)
    {
        v = new SItemAttributeInfo();
        v.attrID = ins.ReadByte();
        v.attrVal = ins.ReadUint();
    }
}
