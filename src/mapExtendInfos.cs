/*
 * Maps int keys to SExtendInfo, serialised as an element count and then alternating int keys and
 * SExtendInfo bodies. Because the count comes first, Read knows how many pairs to take. A
 * duplicate key stops it with an ArgumentException.
 */
using System.Collections.Generic;

public class mapExtendInfos : Dictionary<int, SExtendInfo>
{
    public mapExtendInfos()
    {
    }

    public static void Write(Packet os, mapExtendInfos v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SExtendInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            SExtendInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out mapExtendInfos v)
    {
        v = new mapExtendInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SExtendInfo value;
            SExtendInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
