/// <summary>
/// Wraps a single long useTime, which Write emits and Read restores into a new instance.
/// </summary>
public class SCardUseInfo
{
    public long useTime;

    public SCardUseInfo()
    {
    }

    public static void Write(Packet os, SCardUseInfo v)
    {
        os.WriteLong(v.useTime);
    }

    public static void Read(Packet ins, out SCardUseInfo v)
    {
        v = new SCardUseInfo();
        v.useTime = ins.ReadLong();
    }
}
