/// <summary>
/// Collects the expedition task map, the day and week star totals, their per-key records, a week
/// reward and a week reset time, and serializes them as one block.
/// </summary>
public class SExpeditionTaskDB
{
    public MapExpeditionTask taskMap;

    public int dayStarNum;

    public int weekStarNum;

    public mapIntInt dayStarRec;

    public mapIntInt weekStarRec;

    public itemInfoSimple weekReward;

    public long weekResetTime;

    public SExpeditionTaskDB()
    {
        taskMap = new MapExpeditionTask();
        dayStarRec = new mapIntInt();
        weekStarRec = new mapIntInt();
        weekReward = new itemInfoSimple();
    }

    public static void Write(Packet os, SExpeditionTaskDB v)
    {
        // The task map comes first and weekResetTime last. The two mapIntInt records share an
        // encoding, so dayStarRec must come before weekStarRec in both Write and Read, or their
        // contents swap.
        MapExpeditionTask.Write(os, v.taskMap);
        os.WriteInt(v.dayStarNum);
        os.WriteInt(v.weekStarNum);
        mapIntInt.Write(os, v.dayStarRec);
        mapIntInt.Write(os, v.weekStarRec);
        itemInfoSimple.Write(os, v.weekReward);
        os.WriteLong(v.weekResetTime);
    }

    public static void Read(Packet ins, out SExpeditionTaskDB v)
    {
        v = new SExpeditionTaskDB();
        MapExpeditionTask.Read(ins, out v.taskMap);
        v.dayStarNum = ins.ReadInt();
        v.weekStarNum = ins.ReadInt();
        mapIntInt.Read(ins, out v.dayStarRec);
        mapIntInt.Read(ins, out v.weekStarRec);
        itemInfoSimple.Read(ins, out v.weekReward);
        v.weekResetTime = ins.ReadLong();
    }
}
