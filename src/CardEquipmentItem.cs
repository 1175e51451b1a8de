using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The equipment slots of the card shown on the card info panel, one holder per part (part keys 5
/// to 9 of CardInfo.Equipments, in that order). A filled slot opens the piece's detail dialog; an
/// empty one opens the bag to pick a piece of that part. The auto button equips the strongest
/// pieces, the unload button takes every piece off.
/// </summary>
public class CardEquipmentItem : MonoBehaviour
{
    /// <summary>CardInfo.Equipments key of the first holder.</summary>
    private const int FirstPart = 5;

    [SerializeField]
    private List<EquipmentHolder> m_Holders;
    [SerializeField]
    private List<XUIButton> m_SlotBtns;
    [SerializeField]
    private XUIButton m_AutoEquipBtn;
    [SerializeField]
    private XUIButton m_UninstallBtn;

    private CardInfo m_CardInfo;

    void Start()
    {
        for (int i = 0; i < m_SlotBtns.Count; i++)
        {
            m_SlotBtns[i].AddClickDelegate(SlotDelegate);
        }
        m_AutoEquipBtn.AddClickDelegate(AutoEquipDelegate);
        m_UninstallBtn.AddClickDelegate(UninstallDelegate);
    }

    public void Set(CardInfo info)
    {
        UpdateCardEquipment(info);
    }

    public void UpdateCardEquipment(CardInfo info)
    {
        m_CardInfo = info;
        bool anyEquipped = false;
        for (int i = 0; i < m_Holders.Count; i++)
        {
            EquipmentInfo equip;
            if (info.Equipments.TryGetValue(FirstPart + i, out equip))
            {
                m_Holders[i].Set(equip);
                anyEquipped = true;
            }
            else
            {
                m_Holders[i].MakeEmpty();
            }
        }
        // Cards not in the player's own card bag (a friend's, an opponent's) are only shown.
        bool own = info.BagID == GameEnum.BAG_CARD;
        NGUITools.SetActive(m_AutoEquipBtn.gameObject, own);
        NGUITools.SetActive(m_UninstallBtn.gameObject, own);
        m_UninstallBtn.isEnabled = anyEquipped;
    }

    private void SlotDelegate(GameObject obj)
    {
        if (m_CardInfo == null || m_CardInfo.BagID != GameEnum.BAG_CARD)
        {
            return;
        }
        int index = m_SlotBtns.IndexOf(obj.GetComponent<XUIButton>());
        if (index < 0)
        {
            return;
        }
        int part = FirstPart + index;
        // The bag dialog equips onto this card and part; it reads them from Panel_EquipmentInfo.
        Panel_EquipmentInfo.m_EquipmentCard = m_CardInfo;
        Panel_EquipmentInfo.m_SwapEquipmentInfo = part;
        Panel_EquipmentInfo.m_SwapEquipmentInfo_Element = m_CardInfo.ElementType;

        EquipmentInfo equip;
        if (m_CardInfo.Equipments.TryGetValue(part, out equip))
        {
            PanelManagerCtrl.ShowDialog("EquipmentInfo_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_EquipmentInfo>("EquipmentInfo_Dlg").Set(equip, true);
        }
        else
        {
            PanelManagerCtrl.GetPanelComponent<Panel_HomeCardInfo>("CardInfoHome_Panel").ShowPanel(false);
            PanelManagerCtrl.ShowDialog("EquipmentBagSelect_Dlg");
        }
    }

    private void AutoEquipDelegate(GameObject obj)
    {
        PlayerInfoDataTool.OldPower = m_CardInfo.Power;
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestAutoEquip((byte)m_CardInfo.BagID, (uint)m_CardInfo.bagSlot));
    }

    private void UninstallDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cUninstallEquip"), OnUninstallConfirm);
    }

    private void OnUninstallConfirm(PopupEndResult res)
    {
        if (res == PopupEndResult.OK)
        {
            PlayerInfoDataTool.OldPower = m_CardInfo.Power;
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.UninstallEquip((byte)m_CardInfo.BagID, (uint)m_CardInfo.bagSlot));
        }
    }
}
