/// <summary>
/// A player's row on the guild myst leaderboard, as its list row (MystLeaderboardItem) shows it.
/// </summary>
public class GuildMyst_SelfRank
{
    public int Rank;

    public string Nickname = string.Empty;

    public string GuildName = string.Empty;

    public int Score;

    public static void Write(Packet os, GuildMyst_SelfRank v)
    {
        os.WriteInt(v.Rank);
        os.WriteString(v.Nickname);
        os.WriteString(v.GuildName);
        os.WriteInt(v.Score);
    }

    public static void Read(Packet ins, out GuildMyst_SelfRank v)
    {
        v = new GuildMyst_SelfRank();
        v.Rank = ins.ReadInt();
        v.Nickname = ins.ReadString();
        v.GuildName = ins.ReadString();
        v.Score = ins.ReadInt();
    }
}
