/*
 * Holds SPvPLeaderBoardInfo entries in an ArrayList with typed access, and moves them through a
 * Packet as an int count followed by each entry.
 */
using System.Collections;
using System.Collections.Generic;

public class vectorPvPLeaderBoardInfos : ArrayList
{
    public vectorPvPLeaderBoardInfos()
    {
    }

    public new SPvPLeaderBoardInfo this[int index]
    {
        get { return (SPvPLeaderBoardInfo)base[index]; }
        set { base[index] = value; }
    }

    /// <summary>
    /// Wraps ArrayList's own enumerator: the cast runs for each element on MoveNext, and changing
    /// the list during the loop makes ArrayList throw InvalidOperationException.
    /// </summary>
    public new IEnumerator<SPvPLeaderBoardInfo> GetEnumerator()
    {
        IEnumerator e = base.GetEnumerator();
        while (e.MoveNext())
        {
            yield return (SPvPLeaderBoardInfo)e.Current;
        }
    }

    public static void Write(Packet os, vectorPvPLeaderBoardInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SPvPLeaderBoardInfo elem in v)
        {
            SPvPLeaderBoardInfo.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorPvPLeaderBoardInfos v)
    {
        v = new vectorPvPLeaderBoardInfos();
        // Zero or less reads nothing more.
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SPvPLeaderBoardInfo elem;
            SPvPLeaderBoardInfo.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
