/*
 * Holds one clan level row: required experience, member count, unlocked area, progress text, boss,
 * attack count, reset cost and a map that must be completed. Numbers are parsed with int.Parse, so
 * non-numeric cells throw.
 */
using System;


public class ClanData
{
	public ClanData(string[] itemInfoList)
	{
		ID = int.Parse(itemInfoList[0]);
		Level = int.Parse(itemInfoList[1]);
		NeedExp = int.Parse(itemInfoList[2]);
		Member = int.Parse(itemInfoList[3]);
		UnlockArea = int.Parse(itemInfoList[4]);
		// Progress is read from column 6, and column 5 is skipped, as is column 10 before
		// NeedCompleteMapId.
		Progress = itemInfoList[6];
		BossId = int.Parse(itemInfoList[7]);
		AttackCount = int.Parse(itemInfoList[8]);
		ResetCost = int.Parse(itemInfoList[9]);
		NeedCompleteMapId =int.Parse(itemInfoList[11]);
	}
	
	
	public int ID { get; private set; }
	
	
	public int Level { get; private set; }
	
	
	public int NeedExp { get;private set; }
	
	
	public int Member { get; private set; }
	
	
	public int UnlockArea { get; private set; }
	
	
	public string Progress { get; private set; }
	
	
	public int BossId { get; private set; }
	
	
	public int AttackCount { get; private set; }
	

	public int ResetCost { get; private set; }
	

	public int NeedCompleteMapId { get; private set; }
	
	/// <summary>
	/// The text after "Id: " is the Level value, not ID.
	/// </summary>
	public override string ToString()
	{
		return "Id: " + Level.ToString();
	}
}
