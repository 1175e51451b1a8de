/// <summary>
/// One row of DayReward.Serial (the reward for a run of consecutive sign-in days). Column 0 is
/// the Day; the client reads nothing else.
/// </summary>
public class DayRewardContinuousData
{
    public DayRewardContinuousData(string[] itemInfoList)
    {
        Day = int.Parse(itemInfoList[0]);
    }

    public int Day { get; private set; }
}
