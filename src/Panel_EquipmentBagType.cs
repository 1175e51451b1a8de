/*
 * Loads one of three equipment lists into a selector, chosen by the serialized mode value, and
 * turns the current selection into a sale request. The static CanSell flag is shared by every
 * instance and by the parent screen that toggles it, and it is cleared on Start and OnDestroy.
 * Selling needs CanSell and a non-empty selection, shows the total price for confirmation, and
 * only an OK answer sends the selected slots.
 */
using System;
using UnityEngine;

public class Panel_EquipmentBagType : Panel_EquipmentBag
{
    [SerializeField]
    private int EuipmentType;
    public static bool CanSell = false;

    protected override void Start()
    {
        CanSell = false;
        base.Start();
        InitAll();
    }

    protected override void OnDestroy()
    {
        CanSell = false;
        base.OnDestroy();
    }
    
    protected override void InitEquipmentData()
    {
        // Mode 0 keeps the loader's order, mode 1 loads with FragmentSet true and mode 2 with
        // FragmentSet false; any other value leaves m_EquipmentList as it was.
        if (EuipmentType == 0) {
            m_EquipmentList = PlayerInfoDataTool.GetAllEquipment(null);
        } else if (EuipmentType == 1) {
            EquipmentFilter m_EquipmentFilter = new EquipmentFilter();
            m_EquipmentFilter.FragmentSet = true;
            m_EquipmentList = PlayerInfoDataTool.GetAllEquipment(m_EquipmentFilter);
            m_EquipmentList.Sort(SortEquipment);
        } else if (EuipmentType == 2) {
            EquipmentFilter m_EquipmentFilter = new EquipmentFilter();
            m_EquipmentFilter.FragmentSet = false;
            m_EquipmentList = PlayerInfoDataTool.GetAllEquipment(m_EquipmentFilter);
            UnityEngine.Debug.LogError("Update");
            m_EquipmentList.Sort(SortEquipmentForShader);
        }
        // The selection cap equals the list size, so every loaded item can be picked at once.
        m_EquipmentSelect.MaxSelect = m_EquipmentList.Count;

    }

    /// <summary>
    /// Ascending rarity: rarity 2 against 5 gives -1, so the rarity-2 item comes first.
    /// </summary>
    int SortEquipment(EquipmentInfo a, EquipmentInfo b)
    {
        if (a.Data.Rarity > b.Data.Rarity)
        {
            return 1;
        }
        if (a.Data.Rarity < b.Data.Rarity)
        {
            return -1;
        }
        return 0;
        
    }
    /// <summary>
    /// Items that cannot compound come before those that can; rarity then decides as in
    /// SortEquipment.
    /// </summary>
    int SortEquipmentForShader(EquipmentInfo a, EquipmentInfo b)
    {
        if (a.CanCompound && !b.CanCompound)
        {
            return 1;
        }
        if (!a.CanCompound && b.CanCompound)
        {
            return -1;
        }
        if (a.Data.Rarity > b.Data.Rarity)
        {
            return 1;
        }
        if (a.Data.Rarity < b.Data.Rarity)
        {
            return -1;
        }
        return 0;

    }
    void InitAll()
    {


    }

    public void UpdateEquipmentList()
    {
        // Reload comes first so the selector is rebuilt from the fresh list.
        InitEquipmentData();
        m_EquipmentSelect.Init(m_EquipmentList);
    }

    void ConFirmSellEquipmentList(PopupEndResult Result)
    {
        if (PopupEndResult.PopupEndResult_OK == Result)
        {
            vectorInt vInt = new vectorInt();
            for (int i = 0; i < m_SelectEquipmentList.Count; i++)
            {
                vInt.Add(m_SelectEquipmentList[i].bagSlot);
            }
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SaleItem((byte)GameEnum.BAG_EQUIPMENT,vInt));
        }


    }

    void onSellItem(EServerErrorType reason)
    {
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
        if (reason.Get() == (int)eServerErrorType.e_Error_NONE)
        {
            UpdateEquipment();
        }
        // Sell mode ends whether or not the sale succeeded.
        CanSell = false;
    }
    public void UpdateItemType(EEquipmentType pEEquipmentType)
    {
        m_EquipmentSelect.UpdateItemType(pEEquipmentType);
    }
    public void SellEquipmentList()
    {
        if (!CanSell)
        {
            return;
        }
        if (m_SelectEquipmentList.Count <= 0)
        {
            return;
        }
        // Sums sell prices for the confirm text, e.g. items priced 120 and 80 give 200.
        int m_Coin = 0;
        for (int i = 0; i < m_SelectEquipmentList.Count; i++)
        {
            EquipmentInfo m_SelectCard = m_SelectEquipmentList[i];
            m_Coin += m_SelectCard.SellPrice;
        }

        String m_tableabelString = String.Format(StringLoc.Loc("tSellEquipmentList"), m_Coin);
        PanelManagerCtrl.ShowConfirm(m_tableabelString, ConFirmSellEquipmentList);
    }
}
