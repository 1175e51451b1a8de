/// <summary>
/// One row of Sevendays.Specialmission: a special mission of the new-player week. Columns: 0 ID,
/// 1 Day, 2 Type (matched against the day's Special1 or Special2), 3 Introduction (a localization
/// key), 4 MaxMissionNum (the count to reach), 5 Reward (item ID), 6 Num (how many); the later
/// columns are not read.
/// </summary>
public class SevendaymissionData
{
    public SevendaymissionData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        Day = int.Parse(itemInfoList[1]);
        Type = int.Parse(itemInfoList[2]);
        Introduction = itemInfoList[3];
        MaxMissionNum = int.Parse(itemInfoList[4]);
        Reward = int.Parse(itemInfoList[5]);
        Num = int.Parse(itemInfoList[6]);
    }

    public int ID { get; private set; }

    public int Day { get; private set; }

    public int Type { get; private set; }

    public string Introduction { get; private set; }

    public int MaxMissionNum { get; private set; }

    public int Reward { get; private set; }

    public int Num { get; private set; }
}
