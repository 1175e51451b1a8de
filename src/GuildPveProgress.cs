/// <summary>
/// The guild's state on one guild PvE map: attacks made and damage done so far.
/// </summary>
public class GuildPveProgress
{
    public int MapId;
    public int AttackCount;
    public long Progress;

    public static void Write(Packet os, GuildPveProgress v)
    {
        os.WriteInt(v.MapId);
        os.WriteInt(v.AttackCount);
        os.WriteLong(v.Progress);
    }

    public static void Read(Packet ins, out GuildPveProgress v)
    {
        v = new GuildPveProgress();
        v.MapId = ins.ReadInt();
        v.AttackCount = ins.ReadInt();
        v.Progress = ins.ReadLong();
    }
}
