/*
 * Holds SRewardItem entries, each written as item ID and count after a leading int count. When the
 * count is zero nothing else is written, and Read then returns an empty list.
 */
using System.Collections;

public class vectorEventPointReward : ArrayList
{
    public vectorEventPointReward()
    {
    }

    public static void Write(Packet os, vectorEventPointReward v)
    {
        os.WriteInt(v.Count);
        foreach (SRewardItem elem in v)
        {
            SRewardItem.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorEventPointReward v)
    {
        v = new vectorEventPointReward();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SRewardItem elem;
            SRewardItem.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
