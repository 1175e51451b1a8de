using System.Collections.Generic;

/// <summary>
/// One row of maplist.basic: an area (BaseMapID 0) or a level inside an area. Columns: 0 Id,
/// 1 Name, 2 BaseMapID, 3 MapTypeSub (1 normal, 2 hard, 3 event, 6 nightmare, ...), 4 NextMapId,
/// 5 Levellimit (player level needed), 6 Opentype (2: opens when level Openparamete is passed),
/// 7 Openparamete, 8 SpecialMapFlag, 9 Hope (energy per attack), 10 AttackNum (attacks a day),
/// 11 Suggestpower, and the optional drop columns 12 CoinMin, 13 skillmaterialmin,
/// 14 DropItemList (comma-separated item IDs) and 15 DropList (comma-separated entries, each an
/// item ID followed by a two-digit drop rate).
/// MonsterList and BossID are filled by DataManager from the level's battle.
/// </summary>
public class LevelData
{
    const int RequiredColumns = 12;

    /// <summary>
    /// A row shorter than the required columns (DataManager.UpdateLevelData passes two empty
    /// fields for a map only the server knows) leaves every table value at its default.
    /// </summary>
    public LevelData(string[] itemInfoList)
    {
        MonsterList = new Dictionary<int, int>();
        DropItemList = new List<int>();
        DropList = new List<string>();
        Name = string.Empty;
        if (itemInfoList.Length < RequiredColumns)
        {
            return;
        }

        Id = int.Parse(itemInfoList[0]);
        Name = itemInfoList[1];
        BaseMapID = int.Parse(itemInfoList[2]);
        MapTypeSub = int.Parse(itemInfoList[3]);
        NextMapId = int.Parse(itemInfoList[4]);
        Levellimit = int.Parse(itemInfoList[5]);
        Opentype = int.Parse(itemInfoList[6]);
        Openparamete = int.Parse(itemInfoList[7]);
        SpecialMapFlag = int.Parse(itemInfoList[8]);
        Hope = int.Parse(itemInfoList[9]);
        AttackNum = int.Parse(itemInfoList[10]);
        Suggestpower = int.Parse(itemInfoList[11]);
        if (itemInfoList.Length > 12)
        {
            CoinMin = int.Parse(itemInfoList[12]);
        }
        if (itemInfoList.Length > 13)
        {
            skillmaterialmin = int.Parse(itemInfoList[13]);
        }
        if (itemInfoList.Length > 14)
        {
            foreach (string id in itemInfoList[14].Split(','))
            {
                if (id.Length > 0)
                {
                    DropItemList.Add(int.Parse(id));
                }
            }
        }
        if (itemInfoList.Length > 15)
        {
            foreach (string drop in itemInfoList[15].Split(','))
            {
                if (drop.Length > 0)
                {
                    DropList.Add(drop);
                }
            }
        }
    }

    public int Id { get; private set; }

    public string Name { get; private set; }

    public int BaseMapID { get; private set; }

    public int MapTypeSub { get; private set; }

    public int NextMapId { get; private set; }

    public int Levellimit { get; private set; }

    public int Opentype { get; private set; }

    public int Openparamete { get; private set; }

    public int SpecialMapFlag { get; private set; }

    public int Hope { get; private set; }

    public int AttackNum { get; private set; }

    public int Suggestpower { get; private set; }

    public int CoinMin { get; private set; }

    public int skillmaterialmin { get; private set; }

    public List<int> DropItemList { get; private set; }

    public List<string> DropList { get; private set; }

    /// <summary>
    /// Card ID of each monster in the level's battle to the highest level it appears at.
    /// </summary>
    public Dictionary<int, int> MonsterList { get; private set; }

    /// <summary>
    /// Monster ID of the level's boss, 0 for none.
    /// </summary>
    public int BossID { get; set; }

    /// <summary>
    /// SMapInfoData carries no field a level keeps, so the server's map info leaves the level as
    /// it is.
    /// </summary>
    public void UpdateData(SMapInfoData mapInfo)
    {
    }
}
