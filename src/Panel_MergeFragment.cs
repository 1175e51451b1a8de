/*
 * Dialog that shows one bag item and asks the server to split or compose it. Set stores the bag
 * type and slot and starts InitInfo, which waits two frames and then shows the card or equipment
 * at that slot with a count of 1. The summon button shows the wait indicator and sends
 * splitComposeCardReq for the card bag or splitComposeReq for the equipment bag. Either
 * acknowledgment from MenuObject closes the dialog; Start and OnDestroy pair those subscriptions.
 */
using UnityEngine;
using System.Collections;

public class Panel_MergeFragment : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private XUIButton m_SummonBtn;
    [SerializeField]
    private BagShowItem m_BagShowItem;

    private int m_BagTye;
    private int m_ItemSlot;
    void Start()
    {
        MenuObject.Instance.onsplitComposeCardAck += onsplitComposeCardAck;
        MenuObject.Instance.onsplitComposeAck += onsplitComposeAck;
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onsplitComposeCardAck -= onsplitComposeCardAck;
        MenuObject.Instance.onsplitComposeAck -= onsplitComposeAck;
    }

    void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_SummonBtn.AddClickDelegate(SummonDelegate);
    }

    IEnumerator InitInfo()
    {
        yield return null;
        yield return null;
        // Any bag type other than BAG_CARD is read from EquipmentBagData here, while
        // SummonDelegate sends nothing for types other than card and equipment.
        if (m_BagTye == GameEnum.BAG_CARD)
        {
            int tmpID = PlayerInfomation.Instance.CardData[m_ItemSlot].ID;
            m_BagShowItem.Set(tmpID, 1);
        }
        else
        {
            int tmpID = PlayerInfomation.Instance.EquipmentBagData[m_ItemSlot].ID;
            m_BagShowItem.Set(tmpID, 1);
        }
    }
    /// <summary>
    /// Slot indexes PlayerInfomation.Instance.CardData or EquipmentBagData, depending on bagType.
    /// </summary>
    public void Set(int bagType, int Slot)
    {
        m_BagTye = bagType;
        m_ItemSlot = Slot;
        StartCoroutine(InitInfo());
    }

    void CloseDelegate(GameObject gObj)
    {
        ClosePanel();
    }

    void ClosePanel()
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }

    void SummonDelegate(GameObject gObj)
    {
        if (m_BagTye == GameEnum.BAG_CARD)
        {
            PanelManagerCtrl.ShowWait();
            // The values are narrowed to byte and uint to match the request builder's parameters.
            byte bagID = (byte)m_BagTye;
            uint slot = (uint)m_ItemSlot;
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.splitComposeCardReq(bagID, slot));
        }
        //召唤装备
        else if (m_BagTye == GameEnum.BAG_EQUIPMENT)
        {
            PanelManagerCtrl.ShowWait();
            byte bagID = (byte)m_BagTye;
            uint slot = (uint)m_ItemSlot;
            Debug.LogError("slot:" + slot + "bagID:" + bagID);

            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.splitComposeReq(bagID, slot));
        }
    }

    void onsplitComposeCardAck(byte bagID, uint slot, uint newSlot)
    {
        // Both acknowledgments close the dialog whatever their arguments.
        ClosePanel();
    }

    void onsplitComposeAck(byte bagID, uint slot)
    {
        ClosePanel();
    }
}
