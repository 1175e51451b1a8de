/*
 * Stores SRewardItem values in an ArrayList with a typed indexer and enumerator, and writes them
 * as an int count, then each item via SRewardItem.
 */
using System.Collections;
using System.Collections.Generic;

public class vectorRewardItems : ArrayList
{
    public vectorRewardItems()
    {
    }

    public new SRewardItem this[int index]
    {
        get { return (SRewardItem)base[index]; }
        set { base[index] = value; }
    }

    /// <summary>
    /// Write's foreach uses this typed enumerator because v is declared as vectorRewardItems.
    /// </summary>
    public new IEnumerator<SRewardItem> GetEnumerator()
    {
        IEnumerator e = base.GetEnumerator();
        while (e.MoveNext())
        {
            yield return (SRewardItem)e.Current;
        }
    }

    public static void Write(Packet os, vectorRewardItems v)
    {
        os.WriteInt(v.Count);
        foreach (SRewardItem elem in v)
        {
            SRewardItem.Write(os, elem);
        }
    }

    /// <summary>
    /// Uses the same layout as vectorGuildPveWinRewards; vectorSweepReward calls it once for each
    /// inner list.
    /// </summary>
    public static void Read(Packet ins, out vectorRewardItems v)
    {
        v = new vectorRewardItems();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SRewardItem elem;
            SRewardItem.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
