/// <summary>
/// Holds one period as start and end ints, written start first. Both start at 0, though only start
/// is set explicitly.
/// </summary>
public class SStartEndTime 
{
	public int startTime;
	public int endTime;
	public SStartEndTime()
	{
		startTime = 0;
	}
	
	public static void Write(Packet os, SStartEndTime v)
	{
		os.WriteInt( v.startTime );
		os.WriteInt( v.endTime ); 
	}
	
	public static void Read(Packet ins, out SStartEndTime v)
	{
		v = new SStartEndTime();
		v.startTime = ins.ReadInt();
		v.endTime = ins.ReadInt(); 
	}
}
