/// <summary>
/// Wraps an int sent through a Packet as a single int. The constants give the two named values, 1
/// and 2, that Get may return.
/// </summary>
public class EExpeditionStarRewardType
{
    public const int eESRT_DAY = 1;

    public const int eESRT_WEEK = 2;

    private int _value;

    /// <summary>
    /// Starts at 0, which is neither constant.
    /// </summary>
    public EExpeditionStarRewardType()
    {
    }

    public EExpeditionStarRewardType(int v)
    {
        _value = v;
    }

    public static void Write(Packet os, EExpeditionStarRewardType v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EExpeditionStarRewardType v)
    {
        v = new EExpeditionStarRewardType();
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
    /// Returns the number as text, for example "2" for eESRT_WEEK.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
