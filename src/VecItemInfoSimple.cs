/*
 * Keeps a list of itemInfoSimple entries and passes it through a Packet as an int count followed
 * by each entry's own encoding. Read loops that many times and appends the entries in stream
 * order.
 */
using System.Collections;
using System.Collections.Generic;

public class VecItemInfoSimple : ArrayList
{
    public VecItemInfoSimple()
    {
    }

    /// <summary>
    /// Hides ArrayList's object indexer with a typed one; the cast throws InvalidCastException if
    /// something other than an itemInfoSimple was stored through the base ArrayList.
    /// </summary>
    public new itemInfoSimple this[int index]
    {
        get { return (itemInfoSimple)base[index]; }
        set { base[index] = value; }
    }

    /// <summary>
    /// Provides a typed iterator that foreach on this type binds to; it casts each element as it
    /// yields it.
    /// </summary>
    public new IEnumerator<itemInfoSimple> GetEnumerator()
    {
        IEnumerator e = base.GetEnumerator();
        while (e.MoveNext())
        {
            yield return (itemInfoSimple)e.Current;
        }
    }

    public static void Write(Packet os, VecItemInfoSimple v)
    {
        os.WriteInt(v.Count);
        foreach (itemInfoSimple elem in v)
        {
            itemInfoSimple.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out VecItemInfoSimple v)
    {
        v = new VecItemInfoSimple();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            itemInfoSimple elem;
            itemInfoSimple.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
