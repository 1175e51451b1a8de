/*
 * Maps int keys to SCompletedAchievementInfo. Write sends a count, then the key-value pairs in the
 * dictionary's enumeration order. Read consumes that many pairs and adds each one. A repeated key
 * in the stream makes Add throw ArgumentException, and a count of zero leaves the map empty.
 */
using System.Collections.Generic;

public class mapCompletedAchievement : Dictionary<int, SCompletedAchievementInfo>
{
    public mapCompletedAchievement()
    {
    }

    public static void Write(Packet os, mapCompletedAchievement v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SCompletedAchievementInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            SCompletedAchievementInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out mapCompletedAchievement v)
    {
        v = new mapCompletedAchievement();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SCompletedAchievementInfo value;
            SCompletedAchievementInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
