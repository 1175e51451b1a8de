/*
 * Maps long keys to SBossInfo, encoded as an int count followed by each long key and its
 * SBossInfo. Unlike the int-keyed maps, the key is a long, so writer and reader must both use
 * WriteLong and ReadLong. A duplicate key makes Read throw.
 */
using System.Collections.Generic;

public class mapBossInfo : Dictionary<long, SBossInfo>
{
    public mapBossInfo()
    {
    }

    public static void Write(Packet os, mapBossInfo v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<long, SBossInfo> pair in v)
        {
            os.WriteLong(pair.Key);
            SBossInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out mapBossInfo v)
    {
        v = new mapBossInfo();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            long key;
            key = ins.ReadLong();
            SBossInfo value;
            SBossInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
