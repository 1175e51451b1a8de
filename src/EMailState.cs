/// <summary>
/// State of a mail (SMailInfo.state), sent as an int: 0 is unread.
/// </summary>
public class EMailState
{
    private int _value;

    public EMailState()
    {
    }

    public EMailState(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, EMailState v)
    {
        ins.WriteInt(v._value);
    }

    public static void Read(Packet os, out EMailState v)
    {
        v = new EMailState();
        v._value = os.ReadInt();
    }

    public int Get()
    {
        return _value;
    }
}
