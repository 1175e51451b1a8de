/// <summary>
/// One row of Guild.Donate: what one unit of a donated currency earns. Columns: 0 ID (100000 for
/// coins, 99999 for gold), 1 Contribution (to the player), 2 Liveness (to the guild), 3 a name
/// (not read).
/// </summary>
public class GuildDonateData
{
    public GuildDonateData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        Contribution = float.Parse(itemInfoList[1], System.Globalization.CultureInfo.InvariantCulture);
        Liveness = float.Parse(itemInfoList[2], System.Globalization.CultureInfo.InvariantCulture);
    }

    public int ID { get; private set; }

    public float Contribution { get; private set; }

    public float Liveness { get; private set; }
}
