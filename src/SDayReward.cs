/// <summary>
/// Combines an SDayRewardSimple status list with a simple item map and writes the status part
/// first. Read rebuilds both through their out parameters in the same order.
/// </summary>
public class SDayReward
{
    public SDayRewardSimple DayRewardSimple;

    public mapitemInfoSimple itemInfoSimpleMap;

    public SDayReward()
    {
        DayRewardSimple = new SDayRewardSimple();
        itemInfoSimpleMap = new mapitemInfoSimple();
    }

    public static void Write(Packet os, SDayReward v)
    {
        SDayRewardSimple.Write(os, v.DayRewardSimple);
        mapitemInfoSimple.Write(os, v.itemInfoSimpleMap);
    }

    public static void Read(Packet ins, out SDayReward v)
    {
        v = new SDayReward();
        SDayRewardSimple.Read(ins, out v.DayRewardSimple);
        mapitemInfoSimple.Read(ins, out v.itemInfoSimpleMap);
    }
}
