/// <summary>
/// One guild member as sent through a Packet: an id, a name, the level, an EGuildJobType job, four
/// uint counters and a long time. Write and Read handle the fields in the same order, and the job
/// is delegated to EGuildJobType.
/// </summary>
public class GuildMemberInfo
{
    public long MemberId;

    public string MemberName = string.Empty;

    public uint MemberLevel;

    public EGuildJobType MemberJob;

    public uint MemberDedicate;

    public uint MemberDedicateAll;

    public uint MemberDailyLiveness;

    public uint MemberMaxPower;

    public long MemberLastOnlineTime;

    /// <summary>
    /// Creates MemberJob so that a new instance never holds a null job.
    /// </summary>
    public GuildMemberInfo()
    {
        MemberJob = new EGuildJobType();
    }

    public static void Write(Packet os, GuildMemberInfo v)
    {
        os.WriteLong(v.MemberId);
        os.WriteString(v.MemberName);
        os.WriteUint(v.MemberLevel);
        // The job goes out as one int through EGuildJobType, between the level and the counters.
        EGuildJobType.Write(os, v.MemberJob);
        os.WriteUint(v.MemberDedicate);
        os.WriteUint(v.MemberDedicateAll);
        os.WriteUint(v.MemberDailyLiveness);
        os.WriteUint(v.MemberMaxPower);
        os.WriteLong(v.MemberLastOnlineTime);
    }

    public static void Read(Packet ins, out GuildMemberInfo v)
    {
        v = new GuildMemberInfo();
        v.MemberId = ins.ReadLong();
        v.MemberName = ins.ReadString();
        v.MemberLevel = ins.ReadUint();
        // Replaces the job made by the constructor with a new instance read from the stream.
        EGuildJobType.Read(ins, out v.MemberJob);
        v.MemberDedicate = ins.ReadUint();
        v.MemberDedicateAll = ins.ReadUint();
        v.MemberDailyLiveness = ins.ReadUint();
        v.MemberMaxPower = ins.ReadUint();
        v.MemberLastOnlineTime = ins.ReadLong();
    }
}
