/// <summary>
/// Holds one leaderboard row: rank, nickname, level and score. Write mixes ints with the nickname
/// string, and Read must follow the same int, string, int, int pattern or the remaining values are
/// misread.
/// </summary>
public class SPvPLeaderBoardInfo
{
    public int rank;

    public string nickname = string.Empty;

    public int level;

    public int score;

    public SPvPLeaderBoardInfo()
    {
    }

    public static void Write(Packet os, SPvPLeaderBoardInfo v)
    {
        os.WriteInt(v.rank);
        os.WriteString(v.nickname);
        os.WriteInt(v.level);
        os.WriteInt(v.score);
    }

    public static void Read(Packet ins, out SPvPLeaderBoardInfo v)
    {
        v = new SPvPLeaderBoardInfo();
        v.rank = ins.ReadInt();
        v.nickname = ins.ReadString();
        v.level = ins.ReadInt();
        v.score = ins.ReadInt();
    }
}
