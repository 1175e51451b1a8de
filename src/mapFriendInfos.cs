/*
 * Maps string keys to SFriendInfo. The layout is an int count followed, for each friend, by the
 * key string and then the SFriendInfo encoding. Read rebuilds the map with Add, so two entries
 * under one key throw.
 */
using System.Collections.Generic;

public class mapFriendInfos : Dictionary<string, SFriendInfo>
{
    public mapFriendInfos()
    {
    }

    public static void Write(Packet os, mapFriendInfos v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<string, SFriendInfo> pair in v)
        {
            os.WriteString(pair.Key);
            SFriendInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out mapFriendInfos v)
    {
        v = new mapFriendInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            string key;
            key = ins.ReadString();
            SFriendInfo value;
            SFriendInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
