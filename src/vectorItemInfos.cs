/*
 * Keeps SItemInfo entries in an ArrayList, adds typed access, and moves them through a Packet as
 * an int count, then each item.
 */
using System.Collections;
using System.Collections.Generic;

public class vectorItemInfos : ArrayList
{
    public vectorItemInfos()
    {
    }

    /// <summary>
    /// Seen through an ArrayList reference, the base untyped indexer applies instead of this one.
    /// </summary>
    public new SItemInfo this[int index]
    {
        get { return (SItemInfo)base[index]; }
        set { base[index] = value; }
    }

    /// <summary>
    /// A foreach on a vectorItemInfos variable, as in Write, binds to this iterator, which casts
    /// each element only when it is reached.
    /// </summary>
    public new IEnumerator<SItemInfo> GetEnumerator()
    {
        IEnumerator e = base.GetEnumerator();
        while (e.MoveNext())
        {
            yield return (SItemInfo)e.Current;
        }
    }

    public static void Write(Packet os, vectorItemInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SItemInfo elem in v)
        {
            SItemInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorItemInfos v)
    {
        v = new vectorItemInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SItemInfo elem;
            SItemInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
