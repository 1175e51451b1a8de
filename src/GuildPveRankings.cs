/// <summary>
/// One member's damage on a guild PvE map.
/// </summary>
public class GuildPveRankings
{
    public string Name = string.Empty;
    public long Damage;

    public static void Write(Packet os, GuildPveRankings v)
    {
        os.WriteString(v.Name);
        os.WriteLong(v.Damage);
    }

    public static void Read(Packet ins, out GuildPveRankings v)
    {
        v = new GuildPveRankings();
        v.Name = ins.ReadString();
        v.Damage = ins.ReadLong();
    }
}
