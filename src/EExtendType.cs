/// <summary>
/// Wraps one int that is read and written through a Packet as a single int. Get and Set expose it.
/// </summary>
public class EExtendType
{
    private int _value;

    /// <summary>
    /// The value stays 0 until Set, the int constructor or Read assigns it.
    /// </summary>
    public EExtendType()
    {
    }

    public EExtendType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, EExtendType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EExtendType v)
    {
        v = new EExtendType();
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
    /// Returns decimal digits only.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
