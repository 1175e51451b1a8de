/*
 * Keeps SActivityRecData entries by int key and moves them through a Packet. Write puts the entry
 * count, then each key followed by its value, and Read must consume them in exactly that order to
 * rebuild the map.
 */
using System.Collections.Generic;

public class ActivityRecMap : Dictionary<int, SActivityRecData>
{
    public ActivityRecMap()
    {
    }

    public static void Write(Packet os, ActivityRecMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SActivityRecData> pair in v)
        {
            os.WriteInt(pair.Key);
            SActivityRecData.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out ActivityRecMap v)
    {
        v = new ActivityRecMap();
        int count = ins.ReadInt();
        // A zero or negative count leaves the map empty, and Dictionary.Add throws
        // ArgumentException if the stream repeats a key.
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SActivityRecData value;
            SActivityRecData.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
