/*
 * Keeps MineHoleSimpleInfo entries in an ArrayList with typed indexing and enumeration, and writes
 * or reads them on a Packet as an int count, then each entry.
 */
using System.Collections;
using System.Collections.Generic;

public class vectorMineHoleSimpleInfo : ArrayList
{
    public vectorMineHoleSimpleInfo()
    {
    }

    /// <summary>
    /// The new indexer hides ArrayList's only for callers whose static type is this class; its
    /// getter casts and throws InvalidCastException for an element of another type.
    /// </summary>
    public new MineHoleSimpleInfo this[int index]
    {
        get { return (MineHoleSimpleInfo)base[index]; }
        set { base[index] = value; }
    }

    public new IEnumerator<MineHoleSimpleInfo> GetEnumerator()
    {
        IEnumerator e = base.GetEnumerator();
        while (e.MoveNext())
        {
            yield return (MineHoleSimpleInfo)e.Current;
        }
    }

    public static void Write(Packet os, vectorMineHoleSimpleInfo v)
    {
        os.WriteInt(v.Count);
        foreach (MineHoleSimpleInfo elem in v)
        {
            MineHoleSimpleInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorMineHoleSimpleInfo v)
    {
        v = new vectorMineHoleSimpleInfo();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            MineHoleSimpleInfo elem;
            MineHoleSimpleInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
