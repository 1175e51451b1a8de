/// <summary>
/// Carries coin and gold as unsigned 32-bit values, coin first, so neither amount can be negative
/// in the encoding.
/// </summary>
public class SMoneyInfo
{
    public uint coin;

    public uint gold;

    public SMoneyInfo()
    {
    }

    public static void Write(Packet os, SMoneyInfo v)
    {
        os.WriteUint(v.coin);
        os.WriteUint(v.gold);
    }

    public static void Read(Packet ins, out SMoneyInfo v)
    {
        v = new SMoneyInfo();
        v.coin = ins.ReadUint();
        v.gold = ins.ReadUint();
    }
}
