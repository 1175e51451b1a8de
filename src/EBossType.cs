/// <summary>
/// Boss type of an SBossInfo, sent as an int: 0 the world (raid) boss, 1 an elite boss, 2 a guild
/// boss.
/// </summary>
public class EBossType
{
    public const int EBT_Elite = 1;
    public const int EBT_Guild = 2;
    public const int eBossType_Guild = EBT_Guild;

    private int _value;

    public EBossType()
    {
    }

    public EBossType(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, EBossType v)
    {
        ins.WriteInt(v._value);
    }

    public static void Read(Packet os, out EBossType v)
    {
        v = new EBossType();
        v._value = os.ReadInt();
    }

    public int Get()
    {
        return _value;
    }
}
