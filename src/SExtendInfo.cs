/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class SExtendInfo
{
    public SExtendInfo()
    {
    }

    public static void Write(Packet os, SExtendInfo v)
    {
    }

    public static void Read(Packet ins, out SExtendInfo v)
    {
        v = new SExtendInfo();
    }
}
