/// <summary>
/// Wraps a guild job code as one int sent through a Packet. GuildMemberInfo reads and writes it in
/// the middle of its own fields.
/// </summary>
public class EGuildJobType
{
    private int _value;

    /// <summary>
    /// Starts at 0 until Set or Read assigns a code.
    /// </summary>
    public EGuildJobType()
    {
    }

    public EGuildJobType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, EGuildJobType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EGuildJobType v)
    {
        v = new EGuildJobType();
        v._value = ins.ReadInt();
    }

    public int Get()
    {
        return _value;
    }

    public void Set(int v)
    {
        _value = v;
    }

    /// <summary>
    /// Yields the code as decimal text.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
