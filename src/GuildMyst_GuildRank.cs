/// <summary>
/// A guild's row on the guild myst leaderboard, as its list row (MystGuildPowerLeaderboardItem)
/// shows it.
/// </summary>
public class GuildMyst_GuildRank
{
    public int Rank;

    public string GuildName = string.Empty;

    public int Power;

    public static void Write(Packet os, GuildMyst_GuildRank v)
    {
        os.WriteInt(v.Rank);
        os.WriteString(v.GuildName);
        os.WriteInt(v.Power);
    }

    public static void Read(Packet ins, out GuildMyst_GuildRank v)
    {
        v = new GuildMyst_GuildRank();
        v.Rank = ins.ReadInt();
        v.GuildName = ins.ReadString();
        v.Power = ins.ReadInt();
    }
}
