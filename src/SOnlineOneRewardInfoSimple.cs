/// <summary>
/// Tracks one online reward by ID with two booleans, finishflag and getflag. Write sends the ID as
/// an int, followed by the two bools in that order, and Read restores them into a new object.
/// </summary>
public class SOnlineOneRewardInfoSimple
{
    public int ID;

    public bool finishflag;

    public bool getflag;

    public SOnlineOneRewardInfoSimple()
    {
    }

    public static void Write(Packet os, SOnlineOneRewardInfoSimple v)
    {
        os.WriteInt(v.ID);
        os.WriteBool(v.finishflag);
        os.WriteBool(v.getflag);
    }

    public static void Read(Packet ins, out SOnlineOneRewardInfoSimple v)
    {
        v = new SOnlineOneRewardInfoSimple();
        v.ID = ins.ReadInt();
        v.finishflag = ins.ReadBool();
        v.getflag = ins.ReadBool();
    }
}
