/*
 * Holds SBattlefieldReport entries and moves them through a Packet as an int count followed by
 * each report in list order. Read rebuilds the list in the same order, so index positions survive
 * the round trip.
 */
using System.Collections;
using System.Collections.Generic;

public class vectorBattlefieldReports : ArrayList
{
    public vectorBattlefieldReports()
    {
    }

    /// <summary>
    /// Typed indexer over the ArrayList storage; reading an element of another type throws
    /// InvalidCastException.
    /// </summary>
    public new SBattlefieldReport this[int index]
    {
        get { return (SBattlefieldReport)base[index]; }
        set { base[index] = value; }
    }

    public new IEnumerator<SBattlefieldReport> GetEnumerator()
    {
        IEnumerator e = base.GetEnumerator();
        while (e.MoveNext())
        {
            yield return (SBattlefieldReport)e.Current;
        }
    }

    /// <summary>
    /// Write's foreach binds to the typed GetEnumerator above, so each element is cast before
    /// SBattlefieldReport.Write receives it.
    /// </summary>
    public static void Write(Packet os, vectorBattlefieldReports v)
    {
        os.WriteInt(v.Count);
        foreach (SBattlefieldReport elem in v)
        {
            SBattlefieldReport.Write(os, elem);
        }
    }

    public static void Read(Packet ins, out vectorBattlefieldReports v)
    {
        v = new vectorBattlefieldReports();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SBattlefieldReport elem;
            SBattlefieldReport.Read(ins, out elem);
            v.Add(elem);
        }
    }
}
