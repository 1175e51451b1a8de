/// <summary>
/// Tracks one daily mission entry as six ints: missionId, trackType, objectID, Count, nowCount and
/// state, serialized in declaration order.
/// </summary>
public class SDailyMissionTrackInfo
{
    public int missionId;

    public int trackType;

    public int objectID;

    public int Count;

    /// <summary>
    /// Count and nowCount are both plain ints. Nothing here caps nowCount at Count, so any
    /// comparison between them is left to callers.
    /// </summary>
    public int nowCount;

    public int state;

    public SDailyMissionTrackInfo()
    {
    }

    public static void Write(Packet os, SDailyMissionTrackInfo v)
    {
        os.WriteInt(v.missionId);
        os.WriteInt(v.trackType);
        os.WriteInt(v.objectID);
        os.WriteInt(v.Count);
        os.WriteInt(v.nowCount);
        os.WriteInt(v.state);
    }

    public static void Read(Packet ins, out SDailyMissionTrackInfo v)
    {
        v = new SDailyMissionTrackInfo();
        v.missionId = ins.ReadInt();
        v.trackType = ins.ReadInt();
        v.objectID = ins.ReadInt();
        v.Count = ins.ReadInt();
        v.nowCount = ins.ReadInt();
        v.state = ins.ReadInt();
    }
}
