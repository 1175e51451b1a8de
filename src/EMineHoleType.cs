/// <summary>
/// Kind of a mine, sent as an int: 0 a private mine, 1 a public one that others may attack.
/// </summary>
public class EMineHoleType
{
    public const int DEMT_PublicMine = 1;

    private int _value;

    public EMineHoleType()
    {
    }

    public EMineHoleType(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, EMineHoleType v)
    {
        ins.WriteInt(v._value);
    }

    public static void Read(Packet os, out EMineHoleType v)
    {
        v = new EMineHoleType();
        v._value = os.ReadInt();
    }

    public int Get()
    {
        return _value;
    }

    public void Set(int v)
    {
        _value = v;
    }
}
