/// <summary>
/// Holds the VIP level and vipGold as two ints, level first; Read mirrors Write and always returns
/// a new instance.
/// </summary>
public class SVipInfo
{
    public int vipLevel;

    public int vipGold;

    public SVipInfo()
    {
    }

    public static void Write(Packet os, SVipInfo v)
    {
        os.WriteInt(v.vipLevel);
        os.WriteInt(v.vipGold);
    }

    public static void Read(Packet ins, out SVipInfo v)
    {
        v = new SVipInfo();
        v.vipLevel = ins.ReadInt();
        v.vipGold = ins.ReadInt();
    }
}
