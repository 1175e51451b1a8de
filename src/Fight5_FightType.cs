/// <summary>
/// Wraps one int that a Packet carries as a single int; Get and Set read and replace it.
/// </summary>
public class Fight5_FightType
{
    private int _value;

    /// <summary>
    /// Starts at 0 until Set, the int constructor or Read assigns a value.
    /// </summary>
    public Fight5_FightType()
    {
    }

    public Fight5_FightType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, Fight5_FightType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out Fight5_FightType v)
    {
        v = new Fight5_FightType();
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
    /// Returns the value as decimal text.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
