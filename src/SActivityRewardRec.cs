/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class SActivityRewardRec
{
    public SActivityRewardRec()
    {
    }

    public static void Write(Packet os, SActivityRewardRec v)
    {
    }

    public static void Read(Packet ins, out SActivityRewardRec v)
    {
        v = new SActivityRewardRec();
    }
}
