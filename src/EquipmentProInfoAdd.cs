/*
 * Same first pass as EquipmentProInfo: attributes 1 to 20 whose value exceeds 1e-05 fill labels in
 * order. The only Set always enables comparison, and the difference is shown as "+x" instead of in
 * parentheses. There is no second pass for locked attributes. Unused labels up to index 19 are
 * hidden, and the grid is repositioned.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmentProInfoAdd : MonoBehaviour
{
    [SerializeField]
    private List<NGUILabel> m_ProInfoList;

    [SerializeField]
    private NGUIGrid m_Tabel;

    bool m_Flag;

    EquipmentInfo m_Info;

    EquipmentInfo m_OldInfo;

    void Start()
    {

    }

    void InitInfo()//这里是配置属性
    {
        int _length = 0;
        for (int i = 0; i < 20; i++)
        {
            int index = i + 1;
            float att_num = EquipmentTool.EquipmentProNumber(m_Info, index);
            string att_des = EquipmentTool.EquipmentInfoProDes(index);

            if (att_num > 1e-05f)
            {
                //有二阶属性
                m_ProInfoList[_length].gameObject.SetActive(true);
                string _Str1 = EquipmentTool.EquipmentInfoPoFormatNumber(m_Info, index);
                string _Str2 = string.Empty;
                // The old info is null-checked here, so Set may be given null to skip comparison.
                if (m_OldInfo != null && m_Flag && EquipmentTool.EquipmentProNumber(m_OldInfo, index) > 1e-05f)
                {
                    _Str2 = EquipmentTool.EquipmentInfoPoFormatNumber(m_Info, m_OldInfo, index);
                    // Requires more than one character, so a difference string of length zero or
                    // one prints no "+" part.
                    if (_Str2.Length > 1)
                    {
                        m_ProInfoList[_length].text = string.Format("{0}: [ffffff]{1}[-] [00ff00]+{2}[-]", att_des, _Str1, _Str2);
                    }
                    else
                    {
                        m_ProInfoList[_length].text = string.Format("{0}: [ffffff]{1}[-]", att_des, _Str1);
                    }
                }
                else
                {
                    m_ProInfoList[_length].text = string.Format("{0}: [ffffff]{1}[-]", att_des, _Str1);
                }
                _length++;
            }


        }
   
        // Assumes at least twenty labels in the list, because indexing runs to 19.
        for (int i = _length; i < 20; i++)
        {
            m_ProInfoList[i].gameObject.SetActive(false);
        }
        m_Tabel.Reposition();
    }

    public void Set(EquipmentInfo _Info, EquipmentInfo _OldInfo)
    {
        m_Info = _Info;
        m_OldInfo = _OldInfo;
        m_Flag = true;
        InitInfo();
    }
}
