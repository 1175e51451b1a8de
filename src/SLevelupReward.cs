/// <summary>
/// Bundles a level-up reward header with an int-to-int item map. Write emits the header's two ints
/// before the map, and Read rebuilds both in that order, replacing the empty instances the
/// constructor made.
/// </summary>
public class SLevelupReward
{
    public SLevelupRewardInfo LevelupRewardInfo;

    public mapIntInt itemMap;

    public SLevelupReward()
    {
        LevelupRewardInfo = new SLevelupRewardInfo();
        itemMap = new mapIntInt();
    }

    public static void Write(Packet os, SLevelupReward v)
    {
        SLevelupRewardInfo.Write(os, v.LevelupRewardInfo);
        mapIntInt.Write(os, v.itemMap);
    }

    public static void Read(Packet ins, out SLevelupReward v)
    {
        v = new SLevelupReward();
        SLevelupRewardInfo.Read(ins, out v.LevelupRewardInfo);
        mapIntInt.Read(ins, out v.itemMap);
    }
}
