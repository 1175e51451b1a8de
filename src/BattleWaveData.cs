using System.Collections.Generic;

/// <summary>
/// One row of battles.Basic: one wave of a battle. Columns: 0 Id, 1 MatchId (the battle, which
/// for a PvE level is the level ID), 2 NextWave (0 for the last wave), 3 WaveType (above 0 for a
/// boss wave), 4 BossId (the boss's slot plus one, 0 for none), then one column per enemy slot from
/// column 5 to the row's end, each holding a monster ID or 0 for an empty slot.
/// </summary>
public class BattleWaveData
{
    const int FirstSlotColumn = 5;

    public BattleWaveData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        MatchId = int.Parse(itemInfoList[1]);
        NextWave = int.Parse(itemInfoList[2]);
        WaveType = int.Parse(itemInfoList[3]);
        BossId = int.Parse(itemInfoList[4]);
        Monsters = new Dictionary<int, int>();
        for (int i = FirstSlotColumn; i < itemInfoList.Length; ++i)
        {
            int monsterID = itemInfoList[i].Length > 0 ? int.Parse(itemInfoList[i]) : 0;
            if (monsterID > 0)
            {
                Monsters.Add(i - FirstSlotColumn, monsterID);
            }
        }
    }

    public BattleWaveData(SBattlePrototype v)
    {
        Id = v.ID;
        MatchId = v.CombatID;
        NextWave = v.NextWave;
        WaveType = v.WaveType;
        BossId = v.BossId;
        Monsters = new Dictionary<int, int>(v.Monsters);
    }

    public int Id { get; private set; }

    public int MatchId { get; private set; }

    public int NextWave { get; private set; }

    public int WaveType { get; private set; }

    public int BossId { get; private set; }

    /// <summary>
    /// Enemy slot (0-based) to monster ID; empty slots are left out.
    /// </summary>
    public Dictionary<int, int> Monsters { get; private set; }
}
