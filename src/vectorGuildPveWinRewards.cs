/*
 * Holds SRewardItem values in an ArrayList and moves them through a Packet as an int count
 * followed by each item; the layout is the same as vectorRewardItems'.
 */
using System.Collections;

public class vectorGuildPveWinRewards : ArrayList
{
    public vectorGuildPveWinRewards()
    {
    }

    public static void Write(Packet os, vectorGuildPveWinRewards v)
    {
        os.WriteInt(v.Count);
        foreach (SRewardItem elem in v)
        {
            SRewardItem.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorGuildPveWinRewards v)
    {
        v = new vectorGuildPveWinRewards();
        // A count of zero or less gives an empty list.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SRewardItem elem;
            SRewardItem.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
