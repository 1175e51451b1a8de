/// <summary>
/// Carries one list of acceptable missions, written as the list's int count followed by each
/// SAcceptMissionRelate. The constructor leaves the list null.
/// </summary>
public class SCanAcceptedMissionInfo 
{
	public vectorSAcceptMissionRelate CanAcceptedMissionVec;
	public SCanAcceptedMissionInfo()
	{
	}
	
	public static void Write(Packet os, SCanAcceptedMissionInfo v)
	{
		vectorSAcceptMissionRelate.Write( os, v.CanAcceptedMissionVec ); 
	}
	
	public static void Read(Packet ins, out SCanAcceptedMissionInfo v)
	{
		v = new SCanAcceptedMissionInfo();
		vectorSAcceptMissionRelate.Read( ins, out v.CanAcceptedMissionVec ); 
	}
}
