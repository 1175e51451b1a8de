/// <summary>
/// One row of VIP.Level. Columns: 0 VipLevel, 1 SpendMoney (gold bought in total to reach it).
/// </summary>
public class VIPLevelData
{
    public VIPLevelData(string[] itemInfoList)
    {
        VipLevel = int.Parse(itemInfoList[0]);
        SpendMoney = int.Parse(itemInfoList[1]);
    }

    public int VipLevel { get; private set; }

    public int SpendMoney { get; private set; }
}
