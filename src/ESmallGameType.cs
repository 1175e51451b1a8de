/// <summary>
/// Wraps an int small-game mode: Normal is 0, Tutorial 1 and VIP 2, with ESmallGameType_Max at 3,
/// one past the last. The default is Normal. Write and Read move the value as a single int and do
/// not check its range.
/// </summary>
public class ESmallGameType
{
    public const int ESmallGameType_Normal = 0;

    public const int ESmallGameType_Tutorial = 1;

    public const int ESmallGameType_VIP = 2;

    public const int ESmallGameType_Max = 3;

    private int _value;

    public ESmallGameType()
    {
        _value = ESmallGameType_Normal;
    }

    public ESmallGameType(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, ESmallGameType v)
    {
        ins.WriteInt(v._value);
    }

    public static void Read(Packet os, out ESmallGameType v)
    {
        v = new ESmallGameType();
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
