/// <summary>
/// One row of DayReward.Accumulate (the reward for a total number of sign-in days). Column 0 is
/// the Day; the client reads nothing else.
/// </summary>
public class DayRewardAccumulateData
{
    public DayRewardAccumulateData(string[] itemInfoList)
    {
        Day = int.Parse(itemInfoList[0]);
    }

    public int Day { get; private set; }
}
