/// <summary>
/// Five-battle state. CurrentRoundOpenCardWhich has one bit per opened card of the round.
/// </summary>
public class Fight5_Data
{
    /// <summary>
    /// The scalar fields go on the wire in the order they are declared here, ints and uints as
    /// written.
    /// </summary>
    public int CurrentRound;

    public int CurrentRoundScore;

    public uint CurrentRoundOpenCardWhich;

    public int CurrentRoundOpenCardCount;

    public int SelectScore;

    public int NumberOfAttack;

    public uint NextRecoverTime;

    public int Fight5Money;

    public uint Round5LoseTime;

    public uint OverTime;

    public int TodayScore;

    public int TodayRankings;

    public int WorldScore;

    public int WorldRankings;

    public vectorFight5_Opponent_Data OpponentData;

    /// <summary>
    /// A new instance always holds an empty OpponentData list.
    /// </summary>
    public Fight5_Data()
    {
        OpponentData = new vectorFight5_Opponent_Data();
    }

    /// <summary>
    /// Writes fourteen scalar fields and then the opponent list. Read takes them back in the same
    /// sequence, so adding or reordering a field must change both methods together.
    /// </summary>
    public static void Write(Packet os, Fight5_Data v)
    {
        os.WriteInt(v.CurrentRound);
        os.WriteInt(v.CurrentRoundScore);
        os.WriteUint(v.CurrentRoundOpenCardWhich);
        os.WriteInt(v.CurrentRoundOpenCardCount);
        os.WriteInt(v.SelectScore);
        os.WriteInt(v.NumberOfAttack);
        os.WriteUint(v.NextRecoverTime);
        os.WriteInt(v.Fight5Money);
        os.WriteUint(v.Round5LoseTime);
        os.WriteUint(v.OverTime);
        os.WriteInt(v.TodayScore);
        os.WriteInt(v.TodayRankings);
        os.WriteInt(v.WorldScore);
        os.WriteInt(v.WorldRankings);
        // The opponent list is last, so its length is known only after every scalar has been read.
        vectorFight5_Opponent_Data.Write(os, v.OpponentData);
    }

    /// <summary>
    /// Builds a new instance, so the list made by the constructor is replaced by the one read from
    /// the stream.
    /// </summary>
    public static void Read(Packet ins, out Fight5_Data v)
    {
        v = new Fight5_Data();
        v.CurrentRound = ins.ReadInt();
        v.CurrentRoundScore = ins.ReadInt();
        // Read as a uint so that every bit of the mask is kept.
        v.CurrentRoundOpenCardWhich = ins.ReadUint();
        v.CurrentRoundOpenCardCount = ins.ReadInt();
        v.SelectScore = ins.ReadInt();
        v.NumberOfAttack = ins.ReadInt();
        v.NextRecoverTime = ins.ReadUint();
        v.Fight5Money = ins.ReadInt();
        v.Round5LoseTime = ins.ReadUint();
        v.OverTime = ins.ReadUint();
        v.TodayScore = ins.ReadInt();
        v.TodayRankings = ins.ReadInt();
        v.WorldScore = ins.ReadInt();
        v.WorldRankings = ins.ReadInt();
        vectorFight5_Opponent_Data.Read(ins, out v.OpponentData);
    }
}
