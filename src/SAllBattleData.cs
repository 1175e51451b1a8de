/// <summary>
/// Bundles seven battle tables and serializes them back to back, with no separator or count of its
/// own. Read must therefore call the same seven readers in Write's order, or every later table is
/// misread.
/// </summary>
public class SAllBattleData 
{
	public CardDataMap cardDataMap;
	public EquipDataMap equipDataMap;
	public SkillDataMap skillDataMap;
	public BattleDataMap battleDataMap;
	public MonsterDataMap monsterDataMap;
	public mapIntInt battleChangeMap;
	public MapStumbleData StumbleDataMap;
	/// <summary>
	/// All seven fields start null and must be assigned before Write, since for example
	/// EquipDataMap.Write reads Count.
	/// </summary>
	public SAllBattleData()
	{
	}
	
	public static void Write(Packet os, SAllBattleData v)
	{
		CardDataMap.Write( os, v.cardDataMap ); 
		EquipDataMap.Write( os, v.equipDataMap ); 
		SkillDataMap.Write( os, v.skillDataMap ); 
		BattleDataMap.Write( os, v.battleDataMap ); 
		MonsterDataMap.Write( os, v.monsterDataMap ); 
		mapIntInt.Write( os, v.battleChangeMap ); 
		MapStumbleData.Write( os, v.StumbleDataMap ); 
	}
	
	public static void Read(Packet ins, out SAllBattleData v)
	{
		v = new SAllBattleData();
		CardDataMap.Read( ins, out v.cardDataMap ); 
		EquipDataMap.Read( ins, out v.equipDataMap ); 
		SkillDataMap.Read( ins, out v.skillDataMap ); 
		BattleDataMap.Read( ins, out v.battleDataMap ); 
		MonsterDataMap.Read( ins, out v.monsterDataMap ); 
		mapIntInt.Read( ins, out v.battleChangeMap ); 
		MapStumbleData.Read( ins, out v.StumbleDataMap ); 
	}
}
