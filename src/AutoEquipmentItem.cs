using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One suggestion of the equip helper (Panel_PveEquipment): a piece from the bag that would make
/// some deck cards stronger. A click hands the piece and those cards to OnShwoEquipment, which
/// lists the cards to choose from.
/// </summary>
public class AutoEquipmentItem : MonoBehaviour
{
    [SerializeField]
    private EquipmentHolder m_Holder;
    [SerializeField]
    private NGUILabel m_NameLab;
    [SerializeField]
    private XUIButton m_Btn;

    private EquipmentInfo m_Info;
    private List<CardInfo> m_CardList;

    public event Action<EquipmentInfo, List<CardInfo>> OnShwoEquipment;

    void Start()
    {
        m_Btn.AddClickDelegate(ClickDelegate);
    }

    public void Set(EquipmentInfo info, List<CardInfo> cardList)
    {
        m_Info = info;
        m_CardList = cardList;
        m_Holder.Set(info);
        m_NameLab.text = info.Data.Name;
    }

    private void ClickDelegate(GameObject obj)
    {
        if (OnShwoEquipment != null && m_Info != null)
        {
            OnShwoEquipment(m_Info, m_CardList);
        }
    }
}
