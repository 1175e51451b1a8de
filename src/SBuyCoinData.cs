/// <summary>
/// Holds a coin amount, a gold amount and a crit flag. Write and Read both serialize them as int,
/// int, bool, in that order. isCrit starts false by default.
/// </summary>
public class SBuyCoinData
{
    public int coin;

    public int gold;

    public bool isCrit;

    public SBuyCoinData()
    {
        coin = 0;
        gold = 0;
    }

    public static void Write(Packet os, SBuyCoinData v)
    {
        os.WriteInt(v.coin);
        os.WriteInt(v.gold);
        os.WriteBool(v.isCrit);
    }

    public static void Read(Packet ins, out SBuyCoinData v)
    {
        v = new SBuyCoinData();
        v.coin = ins.ReadInt();
        v.gold = ins.ReadInt();
        v.isCrit = ins.ReadBool();
    }
}
