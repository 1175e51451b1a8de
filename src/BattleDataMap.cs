using System.Collections.Generic;

/// <summary>
/// Battle waves keyed by wave ID, as sent in SAllBattleData: a count, then that many key/record pairs.
/// </summary>
public class BattleDataMap : Dictionary<int, SBattlePrototype>
{
    public static void Write(Packet os, BattleDataMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SBattlePrototype> pair in v)
        {
            os.WriteInt(pair.Key);
            SBattlePrototype.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out BattleDataMap v)
    {
        v = new BattleDataMap();
        int mapCount = ins.ReadInt();
        for (int i = 0; i < mapCount; ++i)
        {
            int key = ins.ReadInt();
            SBattlePrototype value;
            SBattlePrototype.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
