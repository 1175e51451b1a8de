/*
 * Lists the special-effect attributes of one equipment (types 12 to 20) on a pool of labels,
 * packing the filled labels at the front of the list. Set stores the info and runs InitInfo.
 * InitInfo maps label slot i to attribute type i+12 and reads each value. It passes the value to
 * InitLabelEffect with that type's localised "open" and "closed" format strings. InitLabelEffect
 * reports whether it used the label. Unused labels are then hidden and the grid is repositioned.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmentInfoTwoItem : MonoBehaviour
{
    [SerializeField]
    private List<NGUILabel> m_LabList;

    [SerializeField]
    private NGUIGrid m_Grid;

    /// <summary>
    /// Read by both InitInfo and InitLabelEffect. It must be set through Set first.
    /// </summary>
    EquipmentInfo m_EquipmentInfo;

    void Start()
    {
        
    }
   


    public void Set(EquipmentInfo _EquipmentInfo)
    {
        m_EquipmentInfo = _EquipmentInfo;
        InitInfo();
    }


    /// <summary>
    /// Init
    /// </summary>
    void InitInfo()
    {
        EquipmentData _Data = m_EquipmentInfo.Data;
        // The group key is Id / 1000 using integer division, so 12034 gives 12. If the group is
        // unknown, the method returns before hiding anything, and the labels keep their previous
        // content.
        if (!DataManager.Instance.EquipmentBigIDData.ContainsKey(_Data.Id / 1000))
        {
            return;
        }
        // Index of the next free label. It advances only when InitLabelEffect fills a label, so
        // filled labels stay contiguous and the list order no longer matches the type order.
        int index_Num = 0;
        for (int i = 0, _length = m_LabList.Count; i < _length; i++)
        {
            // The label count bounds which types are checked. Nine labels cover types 12 to 20.
            // Fewer labels skip the higher types, and any slot past type 20 matches no branch.
            int type = i + 12;
            float pAttturibe = m_EquipmentInfo.GetEquipmentAtturibe(type);
            if (type == 12)
            {
                // Types 12 to 15 print the raw float. Types 16 and 20 use a one-decimal percent.
                // Types 17 to 19 use "{0}".
                bool pFlag = InitLabelEffect(pAttturibe, pAttturibe.ToString(), m_LabList[index_Num],
                    StringLoc.Loc("UI_MPHF"), StringLoc.Loc("UIT_MPHF"), type);
                if (pFlag)
                {
                    index_Num++;
                }
            }
            else if (type == 13)
            {
                bool pFlag = InitLabelEffect(pAttturibe, pAttturibe.ToString(), m_LabList[index_Num],
                    StringLoc.Loc("UI_HPHF"), StringLoc.Loc("UIT_HPHF"), type);
                if (pFlag)
                {
                    index_Num++;
                }
            }
            else if (type == 14)
            {
                bool pFlag = InitLabelEffect(pAttturibe, pAttturibe.ToString(), m_LabList[index_Num],
                    StringLoc.Loc("UI_Through"), StringLoc.Loc("UIT_Through"), type);
                if (pFlag)
                {
                    index_Num++;
                }
            }
            else if (type == 15)
            {
                bool pFlag = InitLabelEffect(pAttturibe, pAttturibe.ToString(), m_LabList[index_Num],
                    StringLoc.Loc("UI_Ignoremagic"), StringLoc.Loc("UIT_Ignoremagic"), type);
                if (pFlag)
                {
                    index_Num++;
                }
            }
            else if (type == 16)
            {
                bool pFlag = InitLabelEffect(pAttturibe, string.Format("{0:P1}", pAttturibe), m_LabList[index_Num],
                    StringLoc.Loc("UI_Vampire"), StringLoc.Loc("UIT_Vampire"), type);
                if (pFlag)
                {
                    index_Num++;
                }
            }
            else if (type == 17)
            {
                bool pFlag = InitLabelEffect(pAttturibe, string.Format("{0}", pAttturibe), m_LabList[index_Num],
                    StringLoc.Loc("UI_EnergyDown"), StringLoc.Loc("UIT_EnergyDown"), type);
                if (pFlag)
                {
                    index_Num++;
                }
            }
            else if (type == 18)
            {
                bool pFlag = InitLabelEffect(pAttturibe, string.Format("{0}", pAttturibe), m_LabList[index_Num],
                    StringLoc.Loc("UI_CtrlDown"), StringLoc.Loc("UIT_CtrlDown"), type);
                if (pFlag)
                {
                    index_Num++;
                }
            }
            else if (type == 19)
            {
                bool pFlag = InitLabelEffect(pAttturibe, string.Format("{0}", pAttturibe), m_LabList[index_Num],
                    StringLoc.Loc("UI_Skilllevel"), StringLoc.Loc("UIT_Skilllevel"), type);
                if (pFlag)
                {
                    index_Num++;
                }
            }
            else if (type == 20)
            {
                bool pFlag = InitLabelEffect(pAttturibe, string.Format("{0:P1}", pAttturibe), m_LabList[index_Num],
                    StringLoc.Loc("UI_Resistance"), StringLoc.Loc("UIT_Resistance"), type);
                if (pFlag)
                {
                    index_Num++;
                }
            }
        }

        // Hides every label after the last filled one, so leftovers from a previous Set disappear.
        for (int i = index_Num, _count = m_LabList.Count; i < _count; i++)
        {
            m_LabList[i].gameObject.SetActive(false);
        }
        // Runs after all activation changes, so the grid lays out only the labels that are now
        // visible.
        m_Grid.Reposition();
    }

    #region
    /// <summary>
    /// 这里需要判断一下是显示什么属性:“illness”
    /// </summary>
    /// <param name="_Num"></param>
    /// <param name="_NumStr"></param>
    /// <param name="_Label"></param>
    /// <param name="_OpenStr"></param>
    /// <param name="_CloseStr"></param>
    bool InitLabelEffect(float _Num, string _NumStr, NGUILabel _Label, string _OpenStr, string _CloseStr, int _Type)
    {
        // A positive value fills the open format with the preformatted number. Otherwise the
        // equipment is asked, through IsHaveThreeEffect, for a data id that carries this effect
        // type.
        if (_Num > 0)
        {
            _Label.text = string.Format(_OpenStr, _NumStr);
        }
        else
        {
            int _DataID = EquipmentTool.IsHaveThreeEffect(m_EquipmentInfo, _Type);

            // Zero means the effect does not exist for this item. The label is left untouched and
            // not counted.
            if (_DataID == 0)
            {
                //没有该属性,返回false
                return false;
            }
            else
            {
                // The effect is present but locked. The rarity of the returned data entry is
                // shown, greyed in D8D8D8, after the closed text.
                EquipmentData _Data = DataManager.Instance.EquipmentData[_DataID];

                int eRank = _Data.Rarity;
                string _StarStr = string.Format(StringLoc.Loc("UIT_EvolveLevel"), eRank);

                _Label.text = string.Format("[{0}]{1}:{2}[-]", "D8D8D8", _CloseStr, _StarStr);
            }
        }

        // Reached by both the value branch and the locked branch, so any label that received text
        // is also activated.
        _Label.gameObject.SetActive(true);
        return true;
    }
    #endregion
}
