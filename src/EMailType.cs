/// <summary>
/// Kind of a mail (SMailInfo.type), sent as an int: 0 a system mail (JSON content, may carry items), 1 a player's mail.
/// </summary>
public class EMailType
{
    private int _value;

    public EMailType()
    {
    }

    public EMailType(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, EMailType v)
    {
        ins.WriteInt(v._value);
    }

    public static void Read(Packet os, out EMailType v)
    {
        v = new EMailType();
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
