/// <summary>
/// Holds a map's ID, time type, list of start and end periods, and refresh count, serialized in
/// that order. The period list is an int count followed by two ints per period.
/// </summary>
public class SMapSwithData 
{
	public int ID;
	public EMapTimeType timeType;
	public VectorStartEndTime timeVec;
	public int refreshNum;
	public SMapSwithData()
	{
		ID = 0;
	}
	
	public static void Write(Packet os, SMapSwithData v)
	{
		os.WriteInt( v.ID );
		EMapTimeType.Write(os, v.timeType);
		VectorStartEndTime.Write( os, v.timeVec ); 
		os.WriteInt( v.refreshNum ); 
	}
	
	public static void Read(Packet ins, out SMapSwithData v)
	{
		v = new SMapSwithData();
		v.ID = ins.ReadInt();
		EMapTimeType.Read( ins, out v.timeType );
		VectorStartEndTime.Read( ins, out v.timeVec ); 
		v.refreshNum = ins.ReadInt(); 
	}
}
