/// <summary>
/// One row of missions.Sheet1. Columns: 0 ID, 1 Description (may hold {0} for the count, or {0}
/// for the target and {1} for the count).
/// </summary>
public class DayMissionData
{
    public DayMissionData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        Description = itemInfoList[1];
    }

    public int ID { get; private set; }

    public string Description { get; private set; }
}
