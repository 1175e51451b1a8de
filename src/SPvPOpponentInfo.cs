/// <summary>
/// Describes a PvP opponent for packet transfer: three strings (account, nickname, guildName)
/// around two ints, followed last by the opponent's defensive card array. The constructor creates
/// an empty card array so Write works on a new instance, and Read replaces it. The field order in
/// Read must match Write exactly.
/// </summary>
public class SPvPOpponentInfo
{
    public string account = string.Empty;

    public string nickname = string.Empty;

    public int level;

    public int pvpRank;

    public string guildName = string.Empty;

    public SDefCardArrayInfo defBag;

    public SPvPOpponentInfo()
    {
        defBag = new SDefCardArrayInfo();
    }

    public static void Write(Packet os, SPvPOpponentInfo v)
    {
        os.WriteString(v.account);
        os.WriteString(v.nickname);
        os.WriteInt(v.level);
        os.WriteInt(v.pvpRank);
        os.WriteString(v.guildName);
        SDefCardArrayInfo.Write(os, v.defBag);
    }

    public static void Read(Packet ins, out SPvPOpponentInfo v)
    {
        v = new SPvPOpponentInfo();
        v.account = ins.ReadString();
        v.nickname = ins.ReadString();
        v.level = ins.ReadInt();
        v.pvpRank = ins.ReadInt();
        v.guildName = ins.ReadString();
        SDefCardArrayInfo.Read(ins, out v.defBag);
    }
}
