/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class SMapInfoData
{
    public SMapInfoData()
    {
    }

    public static void Write(Packet os, SMapInfoData v)
    {
    }

    public static void Read(Packet ins, out SMapInfoData v)
    {
        v = new SMapInfoData();
    }
}
