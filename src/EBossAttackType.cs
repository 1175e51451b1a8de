/// <summary>
/// Attack kind of a boss fight. eBossAttackType_Confirm is a shared instance, so callers that hold it
/// must not Set it.
/// </summary>
public class EBossAttackType
{
    public const int CHA_EBossAttackType_BossNormalAttak = 1;

    public const int CHA_EBossAttackType_BossDoubleAttak = 2;

    public const int CHA_EBossAttackType_BossSkillAttak = 3;

    public static readonly EBossAttackType eBossAttackType_Confirm = new EBossAttackType(0);

    private int _value;

    public EBossAttackType()
    {
    }

    public EBossAttackType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, EBossAttackType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EBossAttackType v)
    {
        v = new EBossAttackType();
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
