/*
 * Copies an int-keyed map of SCardUseInfo into and out of a Packet. The layout is an int count,
 * then each key followed by its value.
 */
using System.Collections.Generic;

public class MapCardUseInfo : Dictionary<int, SCardUseInfo>
{
    public MapCardUseInfo()
    {
    }

    public static void Write(Packet os, MapCardUseInfo v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SCardUseInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            SCardUseInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out MapCardUseInfo v)
    {
        v = new MapCardUseInfo();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SCardUseInfo value;
            SCardUseInfo.Read(ins, out value);
            // Dictionary.Add throws if the stream repeats a key. A count of zero or less leaves
            // the map empty.
            v.Add(key, value);
        }
    }
}
