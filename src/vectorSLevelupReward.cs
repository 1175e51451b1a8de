/*
 * Holds SLevelupReward entries in an ArrayList, gives them a typed indexer and enumerator, and
 * writes or reads them on a Packet as an int count, then each reward.
 */
using System.Collections;
using System.Collections.Generic;

public class vectorSLevelupReward : ArrayList
{
    public vectorSLevelupReward()
    {
    }

    public new SLevelupReward this[int index]
    {
        get { return (SLevelupReward)base[index]; }
        set { base[index] = value; }
    }

    /// <summary>
    /// Code that sees the list as IEnumerable or ArrayList gets the untyped base enumerator, not
    /// this one, because new hides the base member rather than overriding it.
    /// </summary>
    public new IEnumerator<SLevelupReward> GetEnumerator()
    {
        IEnumerator e = base.GetEnumerator();
        while (e.MoveNext())
        {
            yield return (SLevelupReward)e.Current;
        }
    }

    public static void Write(Packet os, vectorSLevelupReward v)
    {
        os.WriteInt(v.Count);
        foreach (SLevelupReward elem in v)
        {
            SLevelupReward.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorSLevelupReward v)
    {
        v = new vectorSLevelupReward();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SLevelupReward elem;
            SLevelupReward.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
