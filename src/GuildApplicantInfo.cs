/// <summary>
/// One guild applicant, written to a Packet as a long id, a string name and an int level, in that
/// order; Read takes the fields back the same way.
/// </summary>
public class GuildApplicantInfo
{
    public long PlayerId;

    /// <summary>
    /// Starts empty rather than null until Read or the caller sets it.
    /// </summary>
    public string PlayerName = string.Empty;

    public int PlayerLevel;

    public GuildApplicantInfo()
    {
    }

    public static void Write(Packet os, GuildApplicantInfo v)
    {
        os.WriteLong(v.PlayerId);
        os.WriteString(v.PlayerName);
        os.WriteInt(v.PlayerLevel);
    }

    public static void Read(Packet ins, out GuildApplicantInfo v)
    {
        v = new GuildApplicantInfo();
        v.PlayerId = ins.ReadLong();
        v.PlayerName = ins.ReadString();
        v.PlayerLevel = ins.ReadInt();
    }
}
