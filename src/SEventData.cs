/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class SEventData
{
    public SEventData()
    {
    }

    public static void Write(Packet os, SEventData v)
    {
    }

    public static void Read(Packet ins, out SEventData v)
    {
        v = new SEventData();
    }
}
