/// <summary>
/// Describes a charge reward event as an int ID, a name string, two long times and a map of
/// SAccumulateGold tiers, written and read in that order.
/// </summary>
public class SChargeReward 
{
	public int ID;
	public string name = string.Empty;
	public long startTime;
	public long endTime;
	public AccumulateGoldMap accumulateGoldMap;
	public SChargeReward()
	{
		ID = 0;
		startTime = 0;
		// The tier map stays null until it is assigned or read.
		endTime = 0;
	}
	public static void Write(Packet os, SChargeReward v)
	{
		os.WriteInt( v.ID );
		os.WriteString( v.name );
		os.WriteLong( v.startTime );
		os.WriteLong( v.endTime ); 
		AccumulateGoldMap.Write( os, v.accumulateGoldMap ); 
	}
	
	public static void Read(Packet ins, out SChargeReward v)
	{
		v = new SChargeReward();
		v.ID = ins.ReadInt();
		v.name = ins.ReadString();
		v.startTime = ins.ReadLong();
		v.endTime = ins.ReadLong(); 
		AccumulateGoldMap.Read( ins, out v.accumulateGoldMap ); 
	}
}
