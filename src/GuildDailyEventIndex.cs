/// <summary>
/// Index of a guild daily event (a GuildDailyEventData key), sent as an int with
/// CreateGuildExpeditionReq.
/// </summary>
public class GuildDailyEventIndex
{
    private int _value;

    public GuildDailyEventIndex()
    {
    }

    public GuildDailyEventIndex(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, GuildDailyEventIndex v)
    {
        ins.WriteInt(v._value);
    }

    public static void Read(Packet os, out GuildDailyEventIndex v)
    {
        v = new GuildDailyEventIndex();
        v._value = os.ReadInt();
    }

    public void Set(int v)
    {
        _value = v;
    }
}
