/// <summary>
/// Holds a previous rank and a counter as two ints. A new record starts at rank -1 and count 0.
/// </summary>
public class SPvpRankTime 
{
	public int rank;               //上一次的名次
	public int curTime;            //准备加时的次数
	public SPvpRankTime()
	{
		rank = -1;
		curTime = 0;
	}
	public static void Write(Packet os, SPvpRankTime v)
	{
		os.WriteInt( v.rank ); 
		os.WriteInt( v.curTime ); 
	}
	
	public static void Read(Packet ins, out SPvpRankTime v)
	{
		v = new SPvpRankTime();
		v.rank = ins.ReadInt(); 
		v.curTime = ins.ReadInt(); 
	}
}
