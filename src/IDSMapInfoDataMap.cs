using System.Collections.Generic;

/// <summary>
/// Server map info keyed by map ID, merged into the level table by DataManager.UpdateLevelData.
/// </summary>
public class IDSMapInfoDataMap : Dictionary<int, SMapInfoData>
{
    public static void Write(Packet os, IDSMapInfoDataMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SMapInfoData> pair in v)
        {
            os.WriteInt(pair.Key);
            SMapInfoData.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out IDSMapInfoDataMap v)
    {
        v = new IDSMapInfoDataMap();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key = ins.ReadInt();
            SMapInfoData value;
            SMapInfoData.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
