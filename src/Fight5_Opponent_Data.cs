/// <summary>
/// One five-battle opponent as the server sends it in Fight5_Data.OpponentData. Write and Read
/// keep the same field order.
/// </summary>
public class Fight5_Opponent_Data
{
    public string Nickname = string.Empty;
    public int Level;
    public int MaxPower;
    public int PvpRank;
    public int Fight5TodayRank;
    public SDefCardArrayInfo DefenseCards = new SDefCardArrayInfo();

    public static void Write(Packet os, Fight5_Opponent_Data v)
    {
        os.WriteString(v.Nickname);
        os.WriteInt(v.Level);
        os.WriteInt(v.MaxPower);
        os.WriteInt(v.PvpRank);
        os.WriteInt(v.Fight5TodayRank);
        SDefCardArrayInfo.Write(os, v.DefenseCards);
    }

    public static void Read(Packet ins, out Fight5_Opponent_Data v)
    {
        v = new Fight5_Opponent_Data();
        v.Nickname = ins.ReadString();
        v.Level = ins.ReadInt();
        v.MaxPower = ins.ReadInt();
        v.PvpRank = ins.ReadInt();
        v.Fight5TodayRank = ins.ReadInt();
        SDefCardArrayInfo.Read(ins, out v.DefenseCards);
    }
}
