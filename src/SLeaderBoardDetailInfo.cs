/// <summary>
/// Pairs a guild name with a defensive card array for packet transfer. The name string goes first,
/// then the nested array's own encoding, and Read takes them back in that order into a new object.
/// </summary>
public class SLeaderBoardDetailInfo
{
    public string guildName = string.Empty;

    public SDefCardArrayInfo cardArray;

    public SLeaderBoardDetailInfo()
    {
        cardArray = new SDefCardArrayInfo();
    }

    public static void Write(Packet os, SLeaderBoardDetailInfo v)
    {
        os.WriteString(v.guildName);
        SDefCardArrayInfo.Write(os, v.cardArray);
    }

    public static void Read(Packet ins, out SLeaderBoardDetailInfo v)
    {
        v = new SLeaderBoardDetailInfo();
        v.guildName = ins.ReadString();
        SDefCardArrayInfo.Read(ins, out v.cardArray);
    }
}
