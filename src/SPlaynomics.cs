/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class SPlaynomics
{
    public SPlaynomics()
    {
    }

    public static void Write(Packet os, SPlaynomics v)
    {
    }

    public static void Read(Packet ins, out SPlaynomics v)
    {
        v = new SPlaynomics();
    }
}
