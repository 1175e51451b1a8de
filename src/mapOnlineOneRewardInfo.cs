/*
 * Maps int keys to SOnlineOneRewardInfo wrappers. Each wrapper encodes only its inner simple
 * record, so one pair in the encoding is an int key, an int ID and two bools. Read adds the pairs
 * in order and throws if a key appears twice.
 */
using System.Collections.Generic;

public class mapOnlineOneRewardInfo : Dictionary<int, SOnlineOneRewardInfo>
{
    public mapOnlineOneRewardInfo()
    {
    }

    public static void Write(Packet os, mapOnlineOneRewardInfo v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SOnlineOneRewardInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            SOnlineOneRewardInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out mapOnlineOneRewardInfo v)
    {
        v = new mapOnlineOneRewardInfo();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SOnlineOneRewardInfo value;
            SOnlineOneRewardInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
