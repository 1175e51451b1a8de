/// <summary>
/// One row of playerlevel.level. Columns: 0 Id (the player level), 1 Energy (the energy cap at
/// that level); the later columns are not read.
/// </summary>
public class PlayerLevelData
{
    public PlayerLevelData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        Energy = int.Parse(itemInfoList[1]);
    }

    public int Id { get; private set; }

    public int Energy { get; private set; }
}
