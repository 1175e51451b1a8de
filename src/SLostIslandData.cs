/// <summary>
/// Holds lost island progress: map level, reward value, an item map, one member record and a revive
/// count, written and read in that order.
/// </summary>
public class SLostIslandData 
{
	public int curMapLevel;
	public int islandReward;
	public ItemInfoMap itemInfoMap;
	public SIslandMemberInfo memberInfo;
	public int reviveNum;
	public SLostIslandData()
	{
		curMapLevel = 0;          // 当前地图ID
		islandReward = 0;
		// The item map and member record start null and must be set before Write.
		reviveNum = 0;
	}
	public static void Write(Packet os, SLostIslandData v)
	{
		os.WriteInt( v.curMapLevel ); 
		os.WriteInt( v.islandReward ); 
		ItemInfoMap.Write( os, v.itemInfoMap ); 
		SIslandMemberInfo.Write( os, v.memberInfo ); 
		os.WriteInt( v.reviveNum ); 
	}
	
	public static void Read(Packet ins, out SLostIslandData v)
	{
		v = new SLostIslandData();
		v.curMapLevel = ins.ReadInt(); 
		v.islandReward = ins.ReadInt(); 
		ItemInfoMap.Read( ins, out v.itemInfoMap ); 
		SIslandMemberInfo.Read( ins, out v.memberInfo ); 
		v.reviveNum = ins.ReadInt(); 
	}
}
