/*
 * Maps int keys to SMissionControlInfo and encodes them as a count plus key-value pairs. Read
 * always returns a newly made map, so a caller still holding the old instance does not see the new
 * values. A repeated key aborts the read with ArgumentException.
 */
using System.Collections.Generic;

public class mapMissionControl : Dictionary<int, SMissionControlInfo>
{
    public mapMissionControl()
    {
    }

    public static void Write(Packet os, mapMissionControl v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SMissionControlInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            SMissionControlInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out mapMissionControl v)
    {
        v = new mapMissionControl();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SMissionControlInfo value;
            SMissionControlInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
