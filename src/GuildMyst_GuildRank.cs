/// <summary>
/// A guild's row on the guild myst leaderboard. Its fields are whatever its list row reads; none is
/// read yet, so nothing travels.
/// </summary>
public class GuildMyst_GuildRank
{
    public static void Write(Packet os, GuildMyst_GuildRank v)
    {
    }

    public static void Read(Packet ins, out GuildMyst_GuildRank v)
    {
        v = new GuildMyst_GuildRank();
    }
}
