/// <summary>
/// Guild properties sent through a Packet as a long id, a name, two ints, a uint and a description.
/// Read follows Write field for field, and both strings start empty.
/// </summary>
public class GuildProperty
{
    public long GuildId;

    public string GuildName = string.Empty;

    public int GuildBadge;

    public int GuildLevel;

    /// <summary>
    /// The only uint field, so it needs ReadUint and WriteUint where the ints around it use ReadInt
    /// and WriteInt.
    /// </summary>
    public uint GuildLiveness;

    public string GuildDescription = string.Empty;

    public GuildProperty()
    {
    }

    /// <summary>
    /// Adding a field means changing Write and Read at the same place.
    /// </summary>
    public static void Write(Packet os, GuildProperty v)
    {
        os.WriteLong(v.GuildId);
        os.WriteString(v.GuildName);
        os.WriteInt(v.GuildBadge);
        os.WriteInt(v.GuildLevel);
        os.WriteUint(v.GuildLiveness);
        os.WriteString(v.GuildDescription);
    }

    public static void Read(Packet ins, out GuildProperty v)
    {
        v = new GuildProperty();
        v.GuildId = ins.ReadLong();
        v.GuildName = ins.ReadString();
        v.GuildBadge = ins.ReadInt();
        v.GuildLevel = ins.ReadInt();
        v.GuildLiveness = ins.ReadUint();
        v.GuildDescription = ins.ReadString();
    }
}
