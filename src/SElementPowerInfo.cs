/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class SElementPowerInfo
{
    public SElementPowerInfo()
    {
    }

    public static void Write(Packet os, SElementPowerInfo v)
    {
    }

    public static void Read(Packet ins, out SElementPowerInfo v)
    {
        v = new SElementPowerInfo();
    }
}
