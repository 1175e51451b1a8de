/// <summary>
/// Guild jobs as MyClanInfo.MyJob holds them (eClanJob: 2 vice-chairman, 3 chairman).
/// </summary>
public enum RaceJOB
{
    RaceJOB_VICECHAIRMAN = 2,
}
