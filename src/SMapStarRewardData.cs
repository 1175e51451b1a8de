/// <summary>
/// Three ints in the order stars, reward ID, then reward count.
/// </summary>
public class SMapStarRewardData 
{
	public int starNum;
	public int rewardID;
	public int rewardNum;
	// Star reward tiers of a map: how many of its rewards have been claimed.
	public enum m_EMapStarRewardData { eMapStarRewardData_Zero, eMapStarRewardData_One, eMapStarRewardData_Two, eMapStarRewardData_Three }
	public SMapStarRewardData()
	{
	}
	
	public static void Write(Packet os, SMapStarRewardData v)
	{
		os.WriteInt( v.starNum );
		os.WriteInt( v.rewardID );
		os.WriteInt( v.rewardNum ); 
	}
	
	public static void Read(Packet ins, out SMapStarRewardData v)
	{
		v = new SMapStarRewardData();
		v.starNum = ins.ReadInt();
		v.rewardID = ins.ReadInt();
		v.rewardNum = ins.ReadInt(); 
	}
}
