/// <summary>
/// Holds a level ID and a flag and moves them through a Packet as two ints, level ID first; Read
/// always returns a new instance.
/// </summary>
public class SLevelupRewardInfo
{
    public int levelID;

    public int flag;

    public SLevelupRewardInfo()
    {
    }

    public static void Write(Packet os, SLevelupRewardInfo v)
    {
        os.WriteInt(v.levelID);
        os.WriteInt(v.flag);
    }

    public static void Read(Packet ins, out SLevelupRewardInfo v)
    {
        v = new SLevelupRewardInfo();
        v.levelID = ins.ReadInt();
        v.flag = ins.ReadInt();
    }
}
