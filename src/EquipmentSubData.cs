using System.Collections.Generic;

/// <summary>
/// One row of Equipmentevolve.Sheet1. Columns: 0 ID (the equipment), 1 EvolveLimitLevel (player
/// level needed to evolve it, 0 for none), 2 EvolveTo (the equipment it becomes, 0 for none),
/// 3 Cost (coins), 4 EvolveMaterial ("item:count;item:count", may be empty).
/// </summary>
public class EquipmentSubData
{
    public EquipmentSubData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        EvolveLimitLevel = int.Parse(itemInfoList[1]);
        EvolveTo = int.Parse(itemInfoList[2]);
        Cost = int.Parse(itemInfoList[3]);
        EvolveMaterial = new Dictionary<int, int>();
        if (itemInfoList.Length > 4)
        {
            foreach (string pair in itemInfoList[4].Split(';'))
            {
                string[] idCount = pair.Split(':');
                if (idCount.Length == 2)
                {
                    EvolveMaterial[int.Parse(idCount[0])] = int.Parse(idCount[1]);
                }
            }
        }
    }

    public int ID { get; private set; }

    public int EvolveLimitLevel { get; private set; }

    public int EvolveTo { get; private set; }

    public int Cost { get; private set; }

    public Dictionary<int, int> EvolveMaterial { get; private set; }
}
