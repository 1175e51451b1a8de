/// <summary>
/// No caller reads a field of this record, so it carries none and goes on the wire empty.
/// </summary>
public class MineHoleBattleData
{
    public MineHoleBattleData()
    {
    }

    public static void Write(Packet os, MineHoleBattleData v)
    {
    }

    public static void Read(Packet ins, out MineHoleBattleData v)
    {
        v = new MineHoleBattleData();
    }
}
