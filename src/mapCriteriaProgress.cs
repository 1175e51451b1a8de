/*
 * Associates int keys with CriteriaProgress records. Write sends Count, then every key followed by
 * its record. Read trusts that count and reads each key before its value, and Add throws if a key
 * repeats.
 */
using System.Collections.Generic;

public class mapCriteriaProgress : Dictionary<int, CriteriaProgress>
{
    public mapCriteriaProgress()
    {
    }

    public static void Write(Packet os, mapCriteriaProgress v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, CriteriaProgress> pair in v)
        {
            os.WriteInt(pair.Key);
            CriteriaProgress.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out mapCriteriaProgress v)
    {
        v = new mapCriteriaProgress();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            CriteriaProgress value;
            CriteriaProgress.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
