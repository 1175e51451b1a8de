/*
 * Maps string keys to SFriendApplyInfo. The keys go through WriteString and ReadString rather than
 * WriteInt, so after the leading int count each pair is a string and then the application record.
 * Read adds pairs in stream order and throws on a repeated key.
 */
using System.Collections.Generic;

public class mapFriendApplyInfos : Dictionary<string, SFriendApplyInfo>
{
    public mapFriendApplyInfos()
    {
    }

    public static void Write(Packet os, mapFriendApplyInfos v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<string, SFriendApplyInfo> pair in v)
        {
            os.WriteString(pair.Key);
            SFriendApplyInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out mapFriendApplyInfos v)
    {
        v = new mapFriendApplyInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            string key;
            key = ins.ReadString();
            SFriendApplyInfo value;
            SFriendApplyInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
