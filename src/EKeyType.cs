/// <summary>
/// Key of a daily counter in the left-times map. _EGetCrystal is a shared instance, so callers
/// that hold it must not Set it.
/// </summary>
public class EKeyType
{
    public static readonly EKeyType _EGetCrystal = new EKeyType(1);

    private int _value;

    public EKeyType()
    {
    }

    public EKeyType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, EKeyType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EKeyType v)
    {
        v = new EKeyType();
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

    public string GetString()
    {
        return _value.ToString();
    }
}
