/// <summary>
/// Wraps a chat-type int that goes through a Packet as one int. The constants 1 to 4 are the named
/// values Set and the int constructor may take.
/// </summary>
public class EChatType
{
    public const int ECT_World = 1;

    public const int ECT_Guild = 2;

    public const int ECT_Friend = 3;

    public const int ECT_Broadcast = 4;

    private int _value;

    /// <summary>
    /// Leaves the value at 0, which matches none of the constants.
    /// </summary>
    public EChatType()
    {
    }

    public EChatType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, EChatType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EChatType v)
    {
        v = new EChatType();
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
    /// Returns digits such as "2", never the constant's name.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
