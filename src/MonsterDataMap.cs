using System.Collections.Generic;

/// <summary>
/// Monster rows keyed by monster ID, as sent in SAllBattleData: a count, then that many key/record pairs.
/// </summary>
public class MonsterDataMap : Dictionary<int, SMonsterPrototype>
{
    public static void Write(Packet os, MonsterDataMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SMonsterPrototype> pair in v)
        {
            os.WriteInt(pair.Key);
            SMonsterPrototype.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out MonsterDataMap v)
    {
        v = new MonsterDataMap();
        int mapCount = ins.ReadInt();
        for (int i = 0; i < mapCount; ++i)
        {
            int key = ins.ReadInt();
            SMonsterPrototype value;
            SMonsterPrototype.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
