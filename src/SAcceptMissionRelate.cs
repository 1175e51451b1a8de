/// <summary>
/// Carries one SDailyMissionTrackInfo, and Write and Read delegate to that type, so the wire form
/// is only that record. The constructor leaves it null.
/// </summary>
public class SAcceptMissionRelate 
{
	public SDailyMissionTrackInfo missionTrack;
	public SAcceptMissionRelate()
	{
	}
	
	public static void Write(Packet os, SAcceptMissionRelate v)
	{
		SDailyMissionTrackInfo.Write( os, v.missionTrack ); 
	}
	
	public static void Read(Packet ins, out SAcceptMissionRelate v)
	{
		v = new SAcceptMissionRelate();
		SDailyMissionTrackInfo.Read( ins, out v.missionTrack ); 
	}
}
