/// <summary>
/// Sends three int point counters in a fixed order: leftpointNumber, todayGetpointNumber,
/// tobalpointNumber. Read assigns them by position, so swapping two lines in either method silently
/// swaps the values.
/// </summary>
public class SPVEActivityRelate
{
    public int leftpointNumber;

    public int todayGetpointNumber;

    public int tobalpointNumber;

    public SPVEActivityRelate()
    {
    }

    public static void Write(Packet os, SPVEActivityRelate v)
    {
        os.WriteInt(v.leftpointNumber);
        os.WriteInt(v.todayGetpointNumber);
        os.WriteInt(v.tobalpointNumber);
    }

    public static void Read(Packet ins, out SPVEActivityRelate v)
    {
        v = new SPVEActivityRelate();
        v.leftpointNumber = ins.ReadInt();
        v.todayGetpointNumber = ins.ReadInt();
        v.tobalpointNumber = ins.ReadInt();
    }
}
