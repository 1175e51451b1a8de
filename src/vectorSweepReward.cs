/*
 * Holds a list of vectorRewardItems lists and nests their encoding: an outer int count, then each
 * inner list's own count and items.
 */
using System.Collections;
using System.Collections.Generic;

public class vectorSweepReward : ArrayList
{
    public vectorSweepReward()
    {
    }

    public new vectorRewardItems this[int index]
    {
        get { return (vectorRewardItems)base[index]; }
        set { base[index] = value; }
    }

    public new IEnumerator<vectorRewardItems> GetEnumerator()
    {
        IEnumerator e = base.GetEnumerator();
        while (e.MoveNext())
        {
            yield return (vectorRewardItems)e.Current;
        }
    }

    public static void Write(Packet os, vectorSweepReward v)
    {
        // For two inner lists of 3 and 0 items this writes 2, then 3 and three SRewardItem
        // encodings, then 0.
        os.WriteInt(v.Count);
        foreach (vectorRewardItems elem in v)
        {
            vectorRewardItems.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorSweepReward v)
    {
        v = new vectorSweepReward();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            vectorRewardItems elem;
            vectorRewardItems.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
