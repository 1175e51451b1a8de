/// <summary>
/// Carries a count and an ActivityRewardRecMap. Write puts the int before the map's own encoding,
/// and Read consumes them in the same order.
/// </summary>
public class SActivityRecData
{
    public int num;

    public ActivityRewardRecMap rewardMap;

    public SActivityRecData()
    {
        rewardMap = new ActivityRewardRecMap();
    }

    public static void Write(Packet os, SActivityRecData v)
    {
        os.WriteInt(v.num);
        ActivityRewardRecMap.Write(os, v.rewardMap);
    }

    public static void Read(Packet ins, out SActivityRecData v)
    {
        v = new SActivityRecData();
        v.num = ins.ReadInt();
        ActivityRewardRecMap.Read(ins, out v.rewardMap);
    }
}
