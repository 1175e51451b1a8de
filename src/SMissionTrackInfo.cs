/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class SMissionTrackInfo
{
    public SMissionTrackInfo()
    {
    }

    public static void Write(Packet os, SMissionTrackInfo v)
    {
    }

    public static void Read(Packet ins, out SMissionTrackInfo v)
    {
        v = new SMissionTrackInfo();
    }
}
