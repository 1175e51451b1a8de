/*
 * Lists up to twenty configured attributes (indexes 1 to 20) of an equipment on a label list, in
 * two passes. The first pass fills a label for each attribute above 1e-05. When comparison is
 * enabled and the old item also has that attribute, a green difference is added in parentheses.
 * The second pass adds greyed rarity entries for attributes that are currently absent but resolve
 * through IsHaveThreeEffect01 to a known data entry. Remaining labels are hidden and the table is
 * repositioned. The list needs at least twenty labels, because the hide loop indexes up to 19.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmentProInfo : MonoBehaviour
{
    [SerializeField]
    private List<NGUILabel> m_ProInfoList;

    [SerializeField]
    private NGUITable m_Tabel;

    /// <summary>
    /// True only after the two-argument Set. The one-argument Set clears it, so a stale m_OldInfo
    /// from an earlier call is ignored.
    /// </summary>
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
             
            // 1e-05 treats tiny float residues as "no attribute".
            if (att_num > 1e-05f)
            {
                //有二阶属性
                m_ProInfoList[_length].gameObject.SetActive(true);
                string _Str1 = EquipmentTool.EquipmentInfoPoFormatNumber(m_Info, index);
                string _Str2 = string.Empty;
                // Compares only when both items have the attribute. A newly gained attribute shows
                // just its value.
                if (m_OldInfo != null && m_Flag && EquipmentTool.EquipmentProNumber(m_OldInfo, index) > 1e-05f)
                {
                    _Str2 = EquipmentTool.EquipmentInfoPoFormatNumber(m_Info, m_OldInfo, index);
                    // An empty difference string from the tool means nothing extra to show, so no
                    // parentheses appear.
                    if (_Str2.Length > 0)
                    {
                        m_ProInfoList[_length].text = string.Format("{0}: [ffffff]{1}[-] [00ff00]({2})[-]", att_des, _Str1, _Str2);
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
        //没有二阶属性--这里需要判断一下是否有二色属性
        for (int i = 0; i < 20; i++)
        {
            int index = i + 1;
            float att_num = EquipmentTool.EquipmentProNumber(m_Info, index);
            string att_des = EquipmentTool.EquipmentInfoProDes(index);
            if (att_num > 1e-05f)
            {
                //有二阶属性
                continue;
            }
            else
            {
                int _DataID1 = EquipmentTool.IsHaveThreeEffect01(m_Info, index);
                // The returned id is checked against EquipmentData, so ids without a data entry
                // add no row.
                if (DataManager.Instance.EquipmentData.ContainsKey(_DataID1))
                {
                    m_ProInfoList[_length].gameObject.SetActive(true);
                    EquipmentData _Data = DataManager.Instance.EquipmentData[_DataID1];
                    int eRank = _Data.Rarity;
                    string _StarStr = string.Format(StringLoc.Loc("UIT_EvolveLevel"), eRank);
                    m_ProInfoList[_length].text = string.Format("[{0}]{1}:{2}[-]", "D8D8D8", att_des, _StarStr);
                    _length++;
                }
            }
		}
        // Starts after the last filled label from both passes.
        for (int i = _length; i < 20; i++)
        {
            m_ProInfoList[i].gameObject.SetActive(false);
        }
        m_Tabel.Reposition();
    }

    public void Set(EquipmentInfo _Info)
    {
        m_Info = _Info;
        m_Flag = false;
        InitInfo();
    }

    public void Set(EquipmentInfo _Info, EquipmentInfo _OldInfo)
    {
        m_Info = _Info;
        m_OldInfo = _OldInfo;
        m_Flag = true;
        InitInfo();
    }
}
