/// <summary>
/// One row of Equipmentevolve.levelup. Columns: 0 ID (the equipment's level), 1 Coin (coins to
/// raise a piece from that level).
/// </summary>
public class EquipmentLevelupCostData
{
    public EquipmentLevelupCostData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        Coin = int.Parse(itemInfoList[1]);
    }

    public int ID { get; private set; }

    public int Coin { get; private set; }
}
