/// <summary>
/// Why a mail was sent (SMailInfo.reason), sent as an int; a player's own mail leaves it 0.
/// </summary>
public class EMailReason
{
    private int _value;

    public EMailReason()
    {
    }

    public EMailReason(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, EMailReason v)
    {
        ins.WriteInt(v._value);
    }

    public static void Read(Packet os, out EMailReason v)
    {
        v = new EMailReason();
        v._value = os.ReadInt();
    }
}
