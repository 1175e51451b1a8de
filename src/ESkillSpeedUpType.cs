/// <summary>
/// Wraps an int speed-up code with three named values, 0 to 2, and defaults to
/// eSkillSpeedUpType_Now. It travels as one int through Write and Read, and any int is accepted
/// without a range check.
/// </summary>
public class ESkillSpeedUpType
{
    public const int eSkillSpeedUpType_Now = 0;

    public const int eSkillSpeedUpType_30 = 1;

    public const int eSkillSpeedUpType_60 = 2;

    private int _value;

    public ESkillSpeedUpType()
    {
        _value = eSkillSpeedUpType_Now;
    }

    public ESkillSpeedUpType(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, ESkillSpeedUpType v)
    {
        ins.WriteInt(v._value);
    }

    public static void Read(Packet os, out ESkillSpeedUpType v)
    {
        v = new ESkillSpeedUpType();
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

    public string GetString()
    {
        return _value.ToString();
    }
}
