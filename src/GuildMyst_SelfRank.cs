/// <summary>
/// A player's row on the guild myst leaderboard. Its fields are whatever its list row reads; none is
/// read yet, so nothing travels.
/// </summary>
public class GuildMyst_SelfRank
{
    public static void Write(Packet os, GuildMyst_SelfRank v)
    {
    }

    public static void Read(Packet ins, out GuildMyst_SelfRank v)
    {
        v = new GuildMyst_SelfRank();
    }
}
