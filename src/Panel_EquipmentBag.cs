/*
 * Base panel for picking equipment from the player's bag through an EquipmentSelectPanel. Start
 * wires the optional buttons, subscribes to the select panel's events and loads the data. Loading
 * runs InitEquipmentData to fill m_EquipmentList, sets the count label and hands the list to the
 * select panel; subclasses override InitEquipmentData to filter the list and limit selection.
 * Selection changes are copied into m_SelectEquipmentList for the button handlers to read.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_EquipmentBag : MonoBehaviour
{
    public delegate void OnSelectFinish(List<EquipmentInfo> itemList);
    public OnSelectFinish onSelectFinish;
    [SerializeField]
    protected EquipmentSelectPanel m_EquipmentSelect;
    [SerializeField]
    protected XUIButton m_BackBtn;
    [SerializeField]
    protected XUIButton m_LeftBtn;
    [SerializeField]
    protected XUIButton m_RighttBtn;
    [SerializeField]
    protected XUIButton m_CenterBtn;
    [SerializeField]
    private NGUILabel m_AllEquipmentbagNumber;
    protected List<EquipmentInfo> m_EquipmentList = new List<EquipmentInfo>();
    protected List<EquipmentInfo> m_SelectEquipmentList = new List<EquipmentInfo>();
    protected virtual void Start()
    {
        Init();
    }
    protected virtual void OnDestroy()
    {
    }

    private void Init()
    {
        // Each button is optional; a missing reference simply gets no handler.
        if (m_LeftBtn != null)
        {
            m_LeftBtn.AddClickDelegate(LeftDelegate);
        }
        if (m_RighttBtn != null)
        {
            m_RighttBtn.AddClickDelegate(RightDelegate);
        }
        if (m_CenterBtn != null)
        {
            m_CenterBtn.AddClickDelegate(CenterDelegate);
        }
        if (m_BackBtn != null)
        {
            m_BackBtn.AddClickDelegate(BackDelegate);
        }
        m_EquipmentSelect.onSelectChange += OnSelectChange;
        m_EquipmentSelect.onSelectBound += OnSelectBound;
        InitData();
    }

    private void InitData()
    {
        InitEquipmentData();
        if (m_AllEquipmentbagNumber != null)
        {
            // Shows the held count over the bag capacity, so 12 items with a capacity of 50 read
            // 12/50.
            m_AllEquipmentbagNumber.text = m_EquipmentList.Count + "/" + PlayerInfomation.Instance.BagEquipmentCapacity;
        }
        m_EquipmentSelect.Init(m_EquipmentList);
    }

    protected virtual void InitEquipmentData()
    {
        m_EquipmentList = PlayerInfoDataTool.GetAllEquipment();
        // The base panel allows every listed item to be selected.
        m_EquipmentSelect.MaxSelect = m_EquipmentList.Count;
    }

    public void UpdateEquipment()
    {
        // Reruns the whole load, including any subclass filter, and gives the select panel the
        // fresh list.
        InitData();
    }

    protected virtual void  LeftDelegate(GameObject gObj) 
        {
        Debug.LogError("Parent,LeftDelegate");
        }
    protected virtual void RightDelegate(GameObject gObj) 
        {}
    protected virtual void CenterDelegate(GameObject gObj) 
        {}
    protected virtual void BackDelegate(GameObject gObj) 
        {}

    void OnSelectChange(List<EquipmentInfo> equipmentlist)
    {
        // The items are copied into the panel's own list rather than keeping a reference to the
        // list passed in.
        m_SelectEquipmentList.Clear();
        for (int i = 0, max = equipmentlist.Count; i < max; i++)
        {
            m_SelectEquipmentList.Add(equipmentlist[i]);
        }
    }

    void OnSelectBound(DeckEquipmentItem_Select tDs, bool isSelect)
    {
    }

    /// <summary>
    /// 更新一个数据的显示
    /// </summary>
    /// <param name="slot"></param>
    public void UpdateSingleData(int slot)
    {
        List<DeckEquipmentItem_Select> itemList = m_EquipmentSelect.GetAllItem();
        for (int i = 0; i < itemList.Count; i++)
        {
            DeckEquipmentItem_Select item = itemList[i];
            // Only rows holding equipment whose bag slot matches are refreshed, using the data now
            // stored at that slot in EquipmentBagData.
            if (item.Equipment != null && item.Equipment.Info.bagSlot == slot)
            {
                item.Set(PlayerInfomation.Instance.EquipmentBagData[slot]);
            }
        }
    }
    /// <summary>
    /// 更新所有数据的显示
    /// </summary>
    public void UpdateAllItem()
    {
        m_EquipmentSelect.UpdateAllItem();
    }
}
