/// <summary>
/// Guild jobs held in MyClanInfo.MyJob: 3 is the leader, who alone may level up or dissolve the
/// guild; 0 and 1 may not edit its description.
/// </summary>
public enum eClanJob
{
    ClanJob_ViceChair = 2,
    ClanJob_Chairman = 3,
}
