/// <summary>
/// Wraps a card-type int that goes through a Packet as one int. The constants 4, 5 and 6 are the
/// named values Get may return.
/// </summary>
public class E_MonthCardType
{
    public const int E_MonthCardType_Function_Monthly = 4;

    public const int E_MonthCardType_Function_LifeTime = 5;

    public const int E_MonthCardType_Function_Daily = 6;

    private int _value;

    /// <summary>
    /// Leaves the value at 0, which matches none of the constants.
    /// </summary>
    public E_MonthCardType()
    {
    }

    public E_MonthCardType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, E_MonthCardType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out E_MonthCardType v)
    {
        v = new E_MonthCardType();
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
    /// Returns digits such as "5", not a constant name.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
