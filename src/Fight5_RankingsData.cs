/// <summary>
/// One line of a five-battle ranking (vectorFight5_RankingsList). Write and Read keep the same
/// field order.
/// </summary>
public class Fight5_RankingsData
{
    public int Rank;
    public string Nickname = string.Empty;
    public int Level;
    public int Score;

    public static void Write(Packet os, Fight5_RankingsData v)
    {
        os.WriteInt(v.Rank);
        os.WriteString(v.Nickname);
        os.WriteInt(v.Level);
        os.WriteInt(v.Score);
    }

    public static void Read(Packet ins, out Fight5_RankingsData v)
    {
        v = new Fight5_RankingsData();
        v.Rank = ins.ReadInt();
        v.Nickname = ins.ReadString();
        v.Level = ins.ReadInt();
        v.Score = ins.ReadInt();
    }
}
