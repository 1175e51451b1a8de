/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class GuildMyst_Opponent
{
    public GuildMyst_Opponent()
    {
    }

    public static void Write(Packet os, GuildMyst_Opponent v)
    {
    }

    public static void Read(Packet ins, out GuildMyst_Opponent v)
    {
        v = new GuildMyst_Opponent();
    }
}
