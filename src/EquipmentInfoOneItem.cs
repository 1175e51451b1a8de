using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The base attributes (types 1 to 11) of a piece of equipment, one label per attribute the piece
/// has, packed from the top. Given the piece it replaces, each rise is shown beside the value.
/// </summary>
public class EquipmentInfoOneItem : MonoBehaviour
{
    private const int LastBaseAttribute = 11;

    [SerializeField]
    private List<NGUILabel> m_LabList;
    [SerializeField]
    private NGUIGrid m_Grid;

    public void Set(EquipmentInfo info)
    {
        Set(info, null);
    }

    public void Set(EquipmentInfo info, EquipmentInfo oldInfo)
    {
        int index = 0;
        for (int type = 1; type <= LastBaseAttribute && index < m_LabList.Count; type++)
        {
            // 1e-05 treats float residue as no attribute, as EquipmentProInfo does.
            if (EquipmentTool.EquipmentProNumber(info, type) <= 1e-05f)
            {
                continue;
            }
            string value = EquipmentTool.EquipmentInfoPoFormatNumber(info, type);
            string gain = oldInfo != null ? EquipmentTool.EquipmentInfoPoFormatNumber(info, oldInfo, type) : string.Empty;
            NGUILabel label = m_LabList[index++];
            label.gameObject.SetActive(true);
            if (gain.Length > 0)
            {
                label.text = string.Format("{0}: [ffffff]{1}[-] [00ff00](+{2})[-]", EquipmentTool.EquipmentInfoProDes(type), value, gain);
            }
            else
            {
                label.text = string.Format("{0}: [ffffff]{1}[-]", EquipmentTool.EquipmentInfoProDes(type), value);
            }
        }
        for (int i = index; i < m_LabList.Count; i++)
        {
            m_LabList[i].gameObject.SetActive(false);
        }
        m_Grid.Reposition();
    }
}
