/// <summary>
/// Pairs an ID with a counter and writes both to a Packet as two ints, ID first; Read must take
/// them in the same order.
/// </summary>
public class CriteriaProgress
{
    public int ID;

    public int counter;

    public CriteriaProgress()
    {
    }

    public static void Write(Packet os, CriteriaProgress v)
    {
        os.WriteInt(v.ID);
        os.WriteInt(v.counter);
    }

    public static void Read(Packet ins, out CriteriaProgress v)
    {
        v = new CriteriaProgress();
        v.ID = ins.ReadInt();
        v.counter = ins.ReadInt();
    }
}
