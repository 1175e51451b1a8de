/// <summary>
/// One row of DevilFruit.attributevalue: how much devil fruit a card family can absorb. Columns:
/// 0 ID (card ID / 1000), 1 VIT, 2 STR, 3 AGI, 4 INT.
/// </summary>
public class DevilFruitMaxData
{
    public DevilFruitMaxData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        VIT = float.Parse(itemInfoList[1], System.Globalization.CultureInfo.InvariantCulture);
        STR = float.Parse(itemInfoList[2], System.Globalization.CultureInfo.InvariantCulture);
        AGI = float.Parse(itemInfoList[3], System.Globalization.CultureInfo.InvariantCulture);
        INT = float.Parse(itemInfoList[4], System.Globalization.CultureInfo.InvariantCulture);
    }

    public int ID { get; private set; }

    public float VIT { get; private set; }

    public float STR { get; private set; }

    public float AGI { get; private set; }

    public float INT { get; private set; }
}
