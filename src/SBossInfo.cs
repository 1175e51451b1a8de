/// <summary>
/// Carries one boss's state, including total and remaining HP as longs, start and end times and a
/// total inspire count, and serializes it field by field.
/// </summary>
public class SBossInfo
{
    public long dbID;

    public int bossID;

    public EBossType bossType;

    public string ownerNickname = string.Empty;

    public long totalHP;

    public long leftHP;

    public long startTime;

    public long endTime;

    public int totalInspireNum;

    public SBossInfo()
    {
        // bossType holds a default-constructed EBossType until Read assigns one through its out
        // parameter.
        bossType = new EBossType();
    }

    public static void Write(Packet os, SBossInfo v)
    {
        os.WriteLong(v.dbID);
        os.WriteInt(v.bossID);
        // The boss type sits between bossID and ownerNickname and is encoded by EBossType itself,
        // so Read calls EBossType.Read at the same point.
        EBossType.Write(os, v.bossType);
        os.WriteString(v.ownerNickname);
        os.WriteLong(v.totalHP);
        os.WriteLong(v.leftHP);
        os.WriteLong(v.startTime);
        os.WriteLong(v.endTime);
        os.WriteInt(v.totalInspireNum);
    }

    public static void Read(Packet ins, out SBossInfo v)
    {
        v = new SBossInfo();
        v.dbID = ins.ReadLong();
        v.bossID = ins.ReadInt();
        EBossType.Read(ins, out v.bossType);
        v.ownerNickname = ins.ReadString();
        v.totalHP = ins.ReadLong();
        v.leftHP = ins.ReadLong();
        v.startTime = ins.ReadLong();
        v.endTime = ins.ReadLong();
        v.totalInspireNum = ins.ReadInt();
    }
}
