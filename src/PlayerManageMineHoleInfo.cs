/// <summary>
/// Wraps one int, attackMoney, sent as four bytes; Read builds a new instance and fills it in
/// Write's order.
/// </summary>
public class PlayerManageMineHoleInfo
{
    public int attackMoney;

    public PlayerManageMineHoleInfo()
    {
    }

    public static void Write(Packet os, PlayerManageMineHoleInfo v)
    {
        os.WriteInt(v.attackMoney);
    }

    public static void Read(Packet ins, out PlayerManageMineHoleInfo v)
    {
        v = new PlayerManageMineHoleInfo();
        v.attackMoney = ins.ReadInt();
    }
}
