/// <summary>
/// Holds a day reward status list as a vectorInt, so its Write and Read just delegate to
/// vectorInt's serialization.
/// </summary>
public class SDayRewardSimple
{
    public vectorInt dayRewardStatusVec;

    public SDayRewardSimple()
    {
        dayRewardStatusVec = new vectorInt();
    }

    public static void Write(Packet os, SDayRewardSimple v)
    {
        vectorInt.Write(os, v.dayRewardStatusVec);
    }

    public static void Read(Packet ins, out SDayRewardSimple v)
    {
        v = new SDayRewardSimple();
        vectorInt.Read(ins, out v.dayRewardStatusVec);
    }
}
