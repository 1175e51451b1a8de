/// <summary>
/// One row of Equipmentevolve.levelup. Column 0 is the ID; the client reads nothing else.
/// </summary>
public class EquipmentLevelupCostData
{
    public EquipmentLevelupCostData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
    }

    public int ID { get; private set; }
}
