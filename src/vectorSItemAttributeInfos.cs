/*
 * Keeps SItemAttributeInfo entries in an ArrayList with typed indexing and enumeration, moving
 * them through a Packet as an int count, then each entry.
 */
using System.Collections;
using System.Collections.Generic;

public class vectorSItemAttributeInfos : ArrayList
{
    public vectorSItemAttributeInfos()
    {
    }

    /// <summary>
    /// Setting an index at or past Count throws ArgumentOutOfRangeException from ArrayList; new
    /// entries go in with Add, as Read does.
    /// </summary>
    public new SItemAttributeInfo this[int index]
    {
        get { return (SItemAttributeInfo)base[index]; }
        set { base[index] = value; }
    }

    public new IEnumerator<SItemAttributeInfo> GetEnumerator()
    {
        IEnumerator e = base.GetEnumerator();
        while (e.MoveNext())
        {
            yield return (SItemAttributeInfo)e.Current;
        }
    }

    public static void Write(Packet os, vectorSItemAttributeInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SItemAttributeInfo elem in v)
        {
            SItemAttributeInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorSItemAttributeInfos v)
    {
        // Each call builds a new list, whatever v held before.
        v = new vectorSItemAttributeInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SItemAttributeInfo elem;
            SItemAttributeInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
