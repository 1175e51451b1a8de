using System.Collections.Generic;

/// <summary>
/// One row of searchmaterail.basic: where a shard or material can be found. Columns: 0 Id (the
/// item), 1-6 up to six map IDs (0 for none), then 1 for "found there" in 7 RAIDBOSS, 8 RAIDshop,
/// 9 PVPshop, 10 Lsshop, 11 Gshop, 12 Daily, 13 Summon, 14 Mine, 15 VipShop, and 16 V15 (the VIP
/// level that gives it, 0 for none).
/// </summary>
public class SearchMaterialData
{
    const int FirstMapColumn = 1;
    const int MapColumnCount = 6;

    public SearchMaterialData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        MapList = new Dictionary<int, int>();
        for (int i = 0; i < MapColumnCount; ++i)
        {
            int mapID = int.Parse(itemInfoList[FirstMapColumn + i]);
            if (mapID != 0)
            {
                MapList.Add(i, mapID);
            }
        }
        RAIDBOSS = int.Parse(itemInfoList[7]);
        RAIDshop = int.Parse(itemInfoList[8]);
        PVPshop = int.Parse(itemInfoList[9]);
        Lsshop = int.Parse(itemInfoList[10]);
        Gshop = int.Parse(itemInfoList[11]);
        Daily = int.Parse(itemInfoList[12]);
        Summon = int.Parse(itemInfoList[13]);
        Mine = int.Parse(itemInfoList[14]);
        VipShop = int.Parse(itemInfoList[15]);
        V15 = int.Parse(itemInfoList[16]);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Map column (0 to 5) to map ID; the values are what the callers use.
    /// </summary>
    public Dictionary<int, int> MapList { get; private set; }

    public int RAIDBOSS { get; private set; }

    public int RAIDshop { get; private set; }

    public int PVPshop { get; private set; }

    public int Lsshop { get; private set; }

    public int Gshop { get; private set; }

    public int Daily { get; private set; }

    public int Summon { get; private set; }

    public int Mine { get; private set; }

    public int VipShop { get; private set; }

    public int V15 { get; private set; }
}
