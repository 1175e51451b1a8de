using System.Collections.Generic;

/// <summary>
/// One battle (a level's fight): its waves in the order they are fought.
/// </summary>
public class BattleData
{
    public BattleData(int id)
    {
        Id = id;
        Waves = new List<int>();
    }

    public int Id { get; private set; }

    public List<int> Waves { get; private set; }
}
