/// <summary>
/// Represents a completed achievement only by its reward flag, which is written and read as a
/// single bool.
/// </summary>
public class SCompletedAchievementInfo
{
    public bool rewardflag;

    public SCompletedAchievementInfo()
    {
    }

    public static void Write(Packet os, SCompletedAchievementInfo v)
    {
        os.WriteBool(v.rewardflag);
    }

    public static void Read(Packet ins, out SCompletedAchievementInfo v)
    {
        v = new SCompletedAchievementInfo();
        v.rewardflag = ins.ReadBool();
    }
}
