/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class SMissionControlInfo
{
    public SMissionControlInfo()
    {
    }

    public static void Write(Packet os, SMissionControlInfo v)
    {
    }

    public static void Read(Packet ins, out SMissionControlInfo v)
    {
        v = new SMissionControlInfo();
    }
}
