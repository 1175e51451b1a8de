/// <summary>
/// One row of Equipmentevolve.Sheet1. Columns: 0 ID (the equipment), 1 EvolveLimitLevel (player
/// level needed to evolve it, 0 for none).
/// </summary>
public class EquipmentSubData
{
    public EquipmentSubData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        EvolveLimitLevel = int.Parse(itemInfoList[1]);
    }

    public int ID { get; private set; }

    public int EvolveLimitLevel { get; private set; }
}
