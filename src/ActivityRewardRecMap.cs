using System.Collections.Generic;

/// <summary>
/// The rewards of one activity already taken, keyed by reward id: a count, then each id and its
/// record.
/// </summary>
public class ActivityRewardRecMap : Dictionary<int, SActivityRewardRec>
{
    public static void Write(Packet os, ActivityRewardRecMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SActivityRewardRec> pair in v)
        {
            os.WriteInt(pair.Key);
            SActivityRewardRec.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out ActivityRewardRecMap v)
    {
        v = new ActivityRewardRecMap();
        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            int key = ins.ReadInt();
            SActivityRewardRec value;
            SActivityRewardRec.Read(ins, out value);
            v[key] = value;
        }
    }
}
