/// <summary>
/// Describes a guild member's hire use: the player ID, nickname, hire map, send and receive times
/// and a received value, serialized in that order.
/// </summary>
public class SGuildMemberUseInfo
{
    public long playerID;

    public string nickname = string.Empty;

    public MapCardUseInfo hireMap;

    public long sendTime;

    public long recvTime;

    public int recvValue;

    public SGuildMemberUseInfo()
    {
        hireMap = new MapCardUseInfo();
    }

    public static void Write(Packet os, SGuildMemberUseInfo v)
    {
        os.WriteLong(v.playerID);
        os.WriteString(v.nickname);
        // The hire map sits between nickname and sendTime, so its whole encoding must be read
        // before the two long times.
        MapCardUseInfo.Write(os, v.hireMap);
        os.WriteLong(v.sendTime);
        os.WriteLong(v.recvTime);
        os.WriteInt(v.recvValue);
    }

    public static void Read(Packet ins, out SGuildMemberUseInfo v)
    {
        v = new SGuildMemberUseInfo();
        v.playerID = ins.ReadLong();
        v.nickname = ins.ReadString();
        MapCardUseInfo.Read(ins, out v.hireMap);
        v.sendTime = ins.ReadLong();
        v.recvTime = ins.ReadLong();
        v.recvValue = ins.ReadInt();
    }
}
