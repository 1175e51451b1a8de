/// <summary>
/// Copies two int counters, leftAttackNum then resetNum, to and from a Packet by position; Read
/// always allocates a new instance.
/// </summary>
public class SPlayerBossInfo
{
    public int leftAttackNum;

    public int resetNum;

    public SPlayerBossInfo()
    {
    }

    public static void Write(Packet os, SPlayerBossInfo v)
    {
        os.WriteInt(v.leftAttackNum);
        os.WriteInt(v.resetNum);
    }

    public static void Read(Packet ins, out SPlayerBossInfo v)
    {
        v = new SPlayerBossInfo();
        v.leftAttackNum = ins.ReadInt();
        v.resetNum = ins.ReadInt();
    }
}
