/// <summary>
/// Records an expedition task reset: the task ID, the star count, the reset time as a long and an
/// int element list. They are serialized in that order, with the list last.
/// </summary>
public class SExpeditionReset
{
    public int taskID;

    public int star;

    public long resetTime;

    public vectorInt elementVec;

    public SExpeditionReset()
    {
        elementVec = new vectorInt();
    }

    public static void Write(Packet os, SExpeditionReset v)
    {
        os.WriteInt(v.taskID);
        os.WriteInt(v.star);
        os.WriteLong(v.resetTime);
        vectorInt.Write(os, v.elementVec);
    }

    public static void Read(Packet ins, out SExpeditionReset v)
    {
        v = new SExpeditionReset();
        v.taskID = ins.ReadInt();
        v.star = ins.ReadInt();
        v.resetTime = ins.ReadLong();
        vectorInt.Read(ins, out v.elementVec);
    }
}
