using System.Collections.Generic;

/// <summary>
/// The player's own guild: its properties, members and applicants, its PvE progress and furnace,
/// and the player's own job and dedication in it (mirrored from the player's member entry).
/// </summary>
public class MyClanInfo
{
    public string ClanName = string.Empty;
    public int Level;
    public uint Liveness;

    /// <summary>
    /// Today's liveness of the guild and of the player, from the daily liveness updates.
    /// </summary>
    public long DailyLiveness;
    public long SelfDailyLiveness;

    /// <summary>
    /// The player's job (EGuildJobType value; 3 leads the guild), dedication and member level.
    /// </summary>
    public int MyJob;
    public int MyDedicate;
    public uint MyLevel;

    /// <summary>
    /// The guild PvE map being fought.
    /// </summary>
    public int CurrentMapID;

    public Dictionary<long, GuildMemberInfo> MemberList = new Dictionary<long, GuildMemberInfo>();
    public Dictionary<long, PlayerInfo> ApplicantList = new Dictionary<long, PlayerInfo>();
    public Dictionary<int, GuildPveProgress> PVEProgress = new Dictionary<int, GuildPveProgress>();
    public GuildFurnaceInfo MyGuildFurnaceInfo;

    /// <summary>
    /// A join notice sends no furnace; it starts empty until the guild data arrives.
    /// </summary>
    public MyClanInfo(GuildProperty guild, vectorGuildMemberInfos members, GuildFurnaceInfo furnace = null)
    {
        SetGuild(guild);
        foreach (GuildMemberInfo member in members)
        {
            AddMember(member);
        }
        MyGuildFurnaceInfo = furnace ?? new GuildFurnaceInfo();
    }

    /// <summary>
    /// A guild just created or joined, whose only known member is the player.
    /// </summary>
    public MyClanInfo(GuildProperty guild, GuildMemberInfo member)
    {
        SetGuild(guild);
        AddMember(member);
        MyGuildFurnaceInfo = new GuildFurnaceInfo();
    }

    void SetGuild(GuildProperty guild)
    {
        ClanName = guild.GuildName;
        Level = guild.GuildLevel;
        Liveness = guild.GuildLiveness;
    }

    void AddMember(GuildMemberInfo member)
    {
        MemberList[member.MemberId] = member;
        if (member.MemberId == PlayerInfomation.Instance.CharacterID)
        {
            UpdateJob(member.MemberJob);
            UpdateMemberDedicate(member.MemberDedicate);
            UpdateMemberLevel(member.MemberLevel);
            SelfDailyLiveness = member.MemberDailyLiveness;
        }
    }

    /// <summary>
    /// Replaces the applicants with the server's list.
    /// </summary>
    public void SetApplicant(vectorGuildApplicantInfos applicants)
    {
        ApplicantList.Clear();
        foreach (GuildApplicantInfo applicant in applicants)
        {
            ApplicantList[applicant.PlayerId] = new PlayerInfo(applicant);
        }
    }

    public void UpdateJob(EGuildJobType job)
    {
        MyJob = job.Get();
    }

    public void UpdateMemberDedicate(uint dedicate)
    {
        MyDedicate = (int)dedicate;
    }

    public void UpdateMemberLevel(uint level)
    {
        MyLevel = level;
    }
}
