/// <summary>
/// Wraps one mapOnlineOneRewardInfo. The constructor creates it, and the map's own Write and Read
/// handle all of its serialization.
/// </summary>
public class SDayOnlineRewardInfo
{
    public mapOnlineOneRewardInfo rewardinfo;

    public SDayOnlineRewardInfo()
    {
        rewardinfo = new mapOnlineOneRewardInfo();
    }

    public static void Write(Packet os, SDayOnlineRewardInfo v)
    {
        mapOnlineOneRewardInfo.Write(os, v.rewardinfo);
    }

    public static void Read(Packet ins, out SDayOnlineRewardInfo v)
    {
        v = new SDayOnlineRewardInfo();
        mapOnlineOneRewardInfo.Read(ins, out v.rewardinfo);
    }
}
