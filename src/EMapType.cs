/// <summary>
/// Wraps a map-type int sent through a Packet as one int. The three constants, 0 to 2, are the
/// named values.
/// </summary>
public class EMapType
{
    public const int emtPVEMAP = 0;

    public const int emtPVEMAP_HARD = 1;

    public const int emtPVEMAP_NIGHTMARE = 2;

    private int _value;

    /// <summary>
    /// The default 0 equals emtPVEMAP, so a new instance already reads as that type.
    /// </summary>
    public EMapType()
    {
    }

    public EMapType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, EMapType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EMapType v)
    {
        v = new EMapType();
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
    /// Gives digits such as "1", not the constant name.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
