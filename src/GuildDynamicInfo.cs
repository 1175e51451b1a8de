/// <summary>
/// One entry of the guild history: when it happened, then a JSON object whose "type" picks the
/// text and whose other keys fill it.
/// </summary>
public class GuildDynamicInfo
{
    public long Time;
    public string JsonData = string.Empty;

    public static void Write(Packet os, GuildDynamicInfo v)
    {
        os.WriteLong(v.Time);
        os.WriteString(v.JsonData);
    }

    public static void Read(Packet ins, out GuildDynamicInfo v)
    {
        v = new GuildDynamicInfo();
        v.Time = ins.ReadLong();
        v.JsonData = ins.ReadString();
    }
}
