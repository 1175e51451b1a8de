/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class SServerInfo
{
    public SServerInfo()
    {
    }

    public static void Write(Packet os, SServerInfo v)
    {
    }

    public static void Read(Packet ins, out SServerInfo v)
    {
        v = new SServerInfo();
    }
}
