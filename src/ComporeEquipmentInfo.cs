using UnityEngine;

/// <summary>
/// A piece of equipment beside what it evolves into (EquipmentInfo.EvolveID) at the same level:
/// both names and the attribute gains. A piece that does not evolve is compared with itself.
/// </summary>
public class ComporeEquipmentInfo : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_Name;

    [SerializeField]
    private NGUILabel m_EvolveName;

    [SerializeField]
    private EquipmentInfoThreeItem m_Properties;

    public void Set(EquipmentInfo pEquipmentInfo)
    {
        EquipmentInfo evolved = pEquipmentInfo;
        if (!pEquipmentInfo.IsMaxEvolove && DataManager.Instance.EquipmentData.ContainsKey(pEquipmentInfo.EvolveID))
        {
            evolved = new EquipmentInfo(pEquipmentInfo.EvolveID);
            evolved.Level = pEquipmentInfo.Level;
        }
        m_Name.text = string.Format(PlayerInfoDataTool.GetEquipmentNameColor(pEquipmentInfo), pEquipmentInfo.Data.Name);
        m_EvolveName.text = string.Format(PlayerInfoDataTool.GetEquipmentNameColor(evolved), evolved.Data.Name);
        m_Properties.Set(evolved, pEquipmentInfo);
    }
}
