/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class SPlayerPlaynomics
{
    public SPlayerPlaynomics()
    {
    }

    public static void Write(Packet os, SPlayerPlaynomics v)
    {
    }

    public static void Read(Packet ins, out SPlayerPlaynomics v)
    {
        v = new SPlayerPlaynomics();
    }
}
