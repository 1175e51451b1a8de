/// <summary>
/// Guild summary written to a Packet as a long id, a name string, four ints and a description
/// string. Read expects exactly that order, and both strings start empty rather than null.
/// </summary>
public class GuildInfo
{
    public long GuildId;

    public string GuildName = string.Empty;

    public int GuildBadge;

    public int GuildLevel;

    public int GuildMumberCount;

    public int GuildPower;

    public string GuildDescription = string.Empty;

    public GuildInfo()
    {
    }

    /// <summary>
    /// The two strings sit at the ends of the field list, so a change in one length-prefixed string
    /// never changes how the ints between them are read.
    /// </summary>
    public static void Write(Packet os, GuildInfo v)
    {
        os.WriteLong(v.GuildId);
        os.WriteString(v.GuildName);
        os.WriteInt(v.GuildBadge);
        os.WriteInt(v.GuildLevel);
        os.WriteInt(v.GuildMumberCount);
        os.WriteInt(v.GuildPower);
        os.WriteString(v.GuildDescription);
    }

    public static void Read(Packet ins, out GuildInfo v)
    {
        v = new GuildInfo();
        v.GuildId = ins.ReadLong();
        v.GuildName = ins.ReadString();
        v.GuildBadge = ins.ReadInt();
        v.GuildLevel = ins.ReadInt();
        v.GuildMumberCount = ins.ReadInt();
        v.GuildPower = ins.ReadInt();
        v.GuildDescription = ins.ReadString();
    }
}
