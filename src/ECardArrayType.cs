/// <summary>
/// Which of a player's card arrays GetLeaderboardDetailInfo asks for, sent as an int.
/// </summary>
public class ECardArrayType
{
    public const int ARENA_A = 0;
    public const int LEGION_LADDER = 1;

    private int _value;

    public ECardArrayType()
    {
    }

    public ECardArrayType(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, ECardArrayType v)
    {
        ins.WriteInt(v._value);
    }

    public static void Read(Packet os, out ECardArrayType v)
    {
        v = new ECardArrayType();
        v._value = os.ReadInt();
    }
}
