/*
 * Bag variant that picks one piece of equipment to put on the card held in Panel_EquipmentInfo.
 * The list is narrowed to the swap part and element, and selection is limited to one. The right
 * button sends the put-on request, closes this panel and shows the card info panel again; back
 * closes and shows that panel without a request. Destroying the panel resets the shared swap
 * fields.
 */
using UnityEngine;

public class Panel_EquipmentBagSelect : Panel_EquipmentBag
{
    protected override void Start()
    {
        // base.Start must run first because it wires the buttons and loads the filtered list.
        base.Start();
        InputManager.Instance.Register(BackDelegate);
        
    }

    protected override void OnDestroy()
    {
        InputManager.Instance.UnRegister(BackDelegate);
        // Clears the static part and card set for this swap, so the next panel starts without
        // them.
        Panel_EquipmentInfo.m_SwapEquipmentInfo = 0;
        Panel_EquipmentInfo.m_EquipmentCard = null;
    }

    protected override void RightDelegate(GameObject gObj)
    {
        if (m_SelectEquipmentList.Count > 0)
        {
            PanelManagerCtrl.ShowWait();
            CardInfo cardInfo = Panel_EquipmentInfo.m_EquipmentCard;
            byte bagID = (byte)cardInfo.BagID;
            uint cardPos = (uint)cardInfo.bagSlot;
            
            // MaxSelect is 1, so the first selected item is the chosen one.
            EquipmentInfo item = m_SelectEquipmentList[0];

            EEquipmentPart eEquipmentPart = new EEquipmentPart(item.Data.EquipType);            
            int bagSlot = item.bagSlot;
            // The card's power before the change is saved to PlayerInfoDataTool.OldPower before
            // the request is sent.
            PlayerInfoDataTool.OldPower = cardInfo.Power;
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.PutOnEquip(bagID, cardPos, eEquipmentPart, bagSlot));
            PanelManagerCtrl.DestroyDialog(gameObject.name);
            PanelManagerCtrl.GetPanelComponent<Panel_HomeCardInfo>("CardInfoHome_Panel").ShowPanel(true);
        }
        else
        {
            Debug.LogError("Error Swap Equipment");
        }
    }

    protected override void InitEquipmentData()
    {
        EquipmentFilter filter = new EquipmentFilter();
        filter.FragmentSet = true;
        m_EquipmentList = PlayerInfoDataTool.GetAllEquipment(filter);

        EquipmentFilter cPartFilter = new EquipmentFilter();
        // The part filter is applied on its own first; then the element is added and the full
        // Predicate runs on what is left.
        cPartFilter.EquipmentPartSet.Add(Panel_EquipmentInfo.m_SwapEquipmentInfo);
        m_EquipmentList = m_EquipmentList.FindAll(x => cPartFilter.FindPart(x));

        cPartFilter.ElementSet.Add(Panel_EquipmentInfo.m_SwapEquipmentInfo_Element);
        m_EquipmentList = m_EquipmentList.FindAll(x => cPartFilter.Predicate(x));                
        m_EquipmentSelect.MaxSelect = 1;
    }
    protected override void BackDelegate(GameObject gObj)
    {
        // The button path and the InputManager path both end in the parameterless method.
        BackDelegate();
    }
    void BackDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        PanelManagerCtrl.GetPanelComponent<Panel_HomeCardInfo>("CardInfoHome_Panel").ShowPanel(true);
    }
}
