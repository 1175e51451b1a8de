/*
 * Keeps a list of SPvPOpponentInfo records and sends it as an int count followed by each
 * opponent's full encoding, nested card array included. Read appends the records in stream order.
 */
using System.Collections;
using System.Collections.Generic;

public class vectoPvPOpponentInfos : ArrayList
{
    public vectoPvPOpponentInfos()
    {
    }

    /// <summary>
    /// Hides ArrayList's indexer with a typed one; getting an element that is not an
    /// SPvPOpponentInfo throws InvalidCastException.
    /// </summary>
    public new SPvPOpponentInfo this[int index]
    {
        get { return (SPvPOpponentInfo)base[index]; }
        set { base[index] = value; }
    }

    /// <summary>
    /// Hides the untyped enumerator so that foreach over this type yields SPvPOpponentInfo
    /// directly, casting each item as iteration reaches it.
    /// </summary>
    public new IEnumerator<SPvPOpponentInfo> GetEnumerator()
    {
        IEnumerator e = base.GetEnumerator();
        while (e.MoveNext())
        {
            yield return (SPvPOpponentInfo)e.Current;
        }
    }

    public static void Write(Packet os, vectoPvPOpponentInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SPvPOpponentInfo elem in v)
        {
            SPvPOpponentInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectoPvPOpponentInfos v)
    {
        v = new vectoPvPOpponentInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SPvPOpponentInfo elem;
            SPvPOpponentInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
