using System.Collections.Generic;

/// <summary>
/// Skill battle values keyed by skill ID, as sent in SAllBattleData: a count, then that many key/record pairs.
/// </summary>
public class SkillDataMap : Dictionary<int, SSkillPrototype>
{
    public static void Write(Packet os, SkillDataMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SSkillPrototype> pair in v)
        {
            os.WriteInt(pair.Key);
            SSkillPrototype.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out SkillDataMap v)
    {
        v = new SkillDataMap();
        int mapCount = ins.ReadInt();
        for (int i = 0; i < mapCount; ++i)
        {
            int key = ins.ReadInt();
            SSkillPrototype value;
            SSkillPrototype.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
