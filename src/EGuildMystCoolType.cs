/// <summary>
/// Kind of a guild myst cool-down (GuildMyst_CoolTimeAndCost.CoolType), sent as an int.
/// </summary>
public class EGuildMystCoolType
{
    private int _value;

    public static void Write(Packet ins, EGuildMystCoolType v)
    {
        ins.WriteInt(v._value);
    }

    public static void Read(Packet os, out EGuildMystCoolType v)
    {
        v = new EGuildMystCoolType();
        v._value = os.ReadInt();
    }

    public int Get()
    {
        return _value;
    }
}
