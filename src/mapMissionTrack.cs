/*
 * Maps int keys to SMissionTrackInfo. Write puts the count first so Read can loop exactly that
 * many times, reading an int key and then passing the value to SMissionTrackInfo.Read. Add rejects
 * duplicate keys by throwing.
 */
using System.Collections.Generic;

public class mapMissionTrack : Dictionary<int, SMissionTrackInfo>
{
    public mapMissionTrack()
    {
    }

    public static void Write(Packet os, mapMissionTrack v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SMissionTrackInfo> pair in v)
        {
            os.WriteInt(pair.Key);
            SMissionTrackInfo.Write(os, pair.Value);
        }
    }

    public static void Read(Packet ins, out mapMissionTrack v)
    {
        v = new mapMissionTrack();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SMissionTrackInfo value;
            SMissionTrackInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}
