/// <summary>
/// One row of Fight5.FightRound: a round of the five-battle. Columns: 0 ID (the round),
/// 1 NormalFightWin, 2 NormalFightLost (score multipliers of a normal fight), 3 HasSuperFight
/// (1 if the round offers a double fight), 4 SuperFightWin, 5 SuperFightLost (its multipliers),
/// 6 Clear (1 if the round can be cleared at once).
/// </summary>
public class Fing5FightRoundData
{
    public Fing5FightRoundData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        NormalFightWin = float.Parse(itemInfoList[1], System.Globalization.CultureInfo.InvariantCulture);
        NormalFightLost = float.Parse(itemInfoList[2], System.Globalization.CultureInfo.InvariantCulture);
        HasSuperFight = int.Parse(itemInfoList[3]) == 1;
        SuperFightWin = float.Parse(itemInfoList[4], System.Globalization.CultureInfo.InvariantCulture);
        SuperFightLost = float.Parse(itemInfoList[5], System.Globalization.CultureInfo.InvariantCulture);
        Clear = int.Parse(itemInfoList[6]) == 1;
    }

    public int ID { get; private set; }

    public float NormalFightWin { get; private set; }

    public float NormalFightLost { get; private set; }

    public bool HasSuperFight { get; private set; }

    public float SuperFightWin { get; private set; }

    public float SuperFightLost { get; private set; }

    public bool Clear { get; private set; }
}
