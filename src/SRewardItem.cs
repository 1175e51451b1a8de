/// <summary>
/// Holds a reward entry of item ID and count, both ints, written ID first. It is the element type
/// of vectorEventPointReward.
/// </summary>
public class SRewardItem
{
    public int itemID;

    public int count;

    public SRewardItem()
    {
    }

    public static void Write(Packet os, SRewardItem v)
    {
        os.WriteInt(v.itemID);
        os.WriteInt(v.count);
    }

    public static void Read(Packet ins, out SRewardItem v)
    {
        v = new SRewardItem();
        v.itemID = ins.ReadInt();
        v.count = ins.ReadInt();
    }
}
