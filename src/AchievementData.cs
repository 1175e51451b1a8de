/*
 * Builds one achievement record from a row of string columns and stores each value in a read-only
 * property. Numbers are parsed with int.Parse, so a missing or non-numeric column throws.
 */
using System;

public class AchievementData
{
    public AchievementData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        Name = itemInfoList[1];
        Description = itemInfoList[2];
        Point = int.Parse(itemInfoList[3]);
        Category = int.Parse(itemInfoList[4]);
        CriteriaType = int.Parse(itemInfoList[5]);
        CriteriaEntry = int.Parse(itemInfoList[6]);
        // CriteriaValue comes from column 9. Columns 7 and 8 are not read.
        CriteriaValue = int.Parse(itemInfoList[9]);
        RewardNum = int.Parse(itemInfoList[10]);
        // Any nonzero number sets AppleCenter, so "2" gives true and only "0" gives false.
        AppleCenter = Int32.Parse(itemInfoList[11])==0?false:true;
        // Non-positive criteria numbers are raised to 1, so "0" or "-5" ends up as 1. The clamp
        // runs after parsing, so a non-numeric cell still throws.
        if (CriteriaEntry <= 0)
        {
            CriteriaEntry = 1;
        }
        if(CriteriaValue <= 0)
        {
            CriteriaValue = 1;
        }
        AndroidID = itemInfoList[12];
        RewardID = int.Parse(itemInfoList[13]);
        // ClassId reads column 15 and IsShow reads column 14, so the row needs at least 16
        // columns.
        ClassId = int.Parse(itemInfoList[15]);
        IsShow = int.Parse(itemInfoList[14]);

    }

    public int Id { get; private set; }

	public string Name { get; private set; }
    
	public string Description { get; private set; }

    public int Category { get; private set; }

    public int Point { get; private set; }

    public int CriteriaType { get; private set; }

    public int CriteriaEntry { get; private set; }

    public int CriteriaValue { get; private set; }

    public int RewardNum { get; private set; }

    public int RewardID { get; private set; }

    public bool AppleCenter { get; private set; }

    public string AndroidID {get; private set;}
    
    public int ClassId { get; private set; }

    public int IsShow{ get; private set; }

    public enum ACHIEVEMENT_IS_SHOW { NO = 0 }

	public override string ToString()
	{
		return "AchievementId: " + Id.ToString();
	}
}
