/// <summary>
/// Wraps one int that travels through a Packet as a single int. Get returns it and Set replaces it.
/// </summary>
public class EMapTimeType
{
    private int _value;

    /// <summary>
    /// Holds 0 until the int constructor, Set or Read assigns a value.
    /// </summary>
    public EMapTimeType()
    {
    }

    public EMapTimeType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, EMapTimeType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EMapTimeType v)
    {
        v = new EMapTimeType();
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
    /// Returns the number as digits.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
