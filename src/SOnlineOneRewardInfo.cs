/// <summary>
/// Wraps a single SOnlineOneRewardInfoSimple and adds nothing to the encoding, so its bytes are
/// exactly the inner record's. The constructor puts an inner record on every new instance before
/// any Write.
/// </summary>
public class SOnlineOneRewardInfo
{
    public SOnlineOneRewardInfoSimple OnlineOneRewardInfoSimple;

    public SOnlineOneRewardInfo()
    {
        OnlineOneRewardInfoSimple = new SOnlineOneRewardInfoSimple();
    }

    public static void Write(Packet os, SOnlineOneRewardInfo v)
    {
        SOnlineOneRewardInfoSimple.Write(os, v.OnlineOneRewardInfoSimple);
    }

    public static void Read(Packet ins, out SOnlineOneRewardInfo v)
    {
        v = new SOnlineOneRewardInfo();
        SOnlineOneRewardInfoSimple.Read(ins, out v.OnlineOneRewardInfoSimple);
    }
}
