/// <summary>
/// One row of Guild.GuildBossreset: a guild boss the leader can summon. Columns: 0 BOSSID (a
/// monster ID), 1 ResetCost, 2 SummonID (the cost to summon it).
/// </summary>
public class GuildBossResetData
{
    public GuildBossResetData(string[] itemInfoList)
    {
        BOSSID = int.Parse(itemInfoList[0]);
        ResetCost = int.Parse(itemInfoList[1]);
        SummonID = int.Parse(itemInfoList[2]);
    }

    public int BOSSID { get; private set; }

    public int ResetCost { get; private set; }

    public int SummonID { get; private set; }
}
