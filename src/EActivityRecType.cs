/// <summary>
/// Wraps one int that is sent through a Packet as a single int. Get and Set read and replace it,
/// and a new instance starts at 0.
/// </summary>
public class EActivityRecType
{
    private int _value;

    public EActivityRecType()
    {
    }

    public EActivityRecType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, EActivityRecType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EActivityRecType v)
    {
        v = new EActivityRecType();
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
    /// Gives the number in decimal digits, for example "3" for 3, not a name.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
