/// <summary>
/// Pairs an int reset time with a map of per-day PvE counters, written as that int followed by the
/// map's count and entries.
/// </summary>
public class SPveMapCount 
{
	public int resetTime;        // 重置时间
	public DayPveDataMap dayPveMap;
	public SPveMapCount()
	{
		resetTime = 0;
	}
	public static void Write(Packet os, SPveMapCount v)
	{
		os.WriteInt( v.resetTime ); 
		DayPveDataMap.Write( os, v.dayPveMap ); 
	}
	
	public static void Read(Packet ins, out SPveMapCount v)
	{
		v = new SPveMapCount();
		v.resetTime = ins.ReadInt(); 
		DayPveDataMap.Read( ins, out v.dayPveMap ); 
	}
}
