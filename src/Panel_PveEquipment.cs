/*
 * Suggests equipment for the four cards of deck 1. InitInfo calls FindMaxPowerEquipment for five
 * parts per card, building a map from equipment bag slot to card list. CreateItem shows one
 * AutoEquipmentItem per entry. Choosing an item calls ShwoEquipment, which remembers that
 * equipment and fills the card holders. Clicking a card sends a put-on request, and the result
 * rebuilds the suggestions, closes the dialog when none remain, and shows the card's power dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_PveEquipment : MonoBehaviour
{
    [SerializeField]
    private GameObject m_CardListObj;
    [SerializeField]
    private List<Cardholder> m_CardHolderList;
    [SerializeField]
    private List<XUIButton> m_BtnList;
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private XUIButton m_CloseTeamBtn;


    [SerializeField]
    private NGUIGrid m_Grid;

    [SerializeField]
    private AutoEquipmentItem m_Prefab;


    /// <summary>
    /// Bag slot of the card last sent in a put-on request; read when the result arrives.
    /// </summary>
    private int m_SelectCardSlot;
    /// <summary>
    /// Set by ShwoEquipment. The card list only becomes visible there, so it is filled before any
    /// card holder can be clicked.
    /// </summary>
    private EquipmentInfo m_SelectEquipment;

    [SerializeField]
    private List<AutoEquipmentItem> m_AutoEquipmentItemList = new List<AutoEquipmentItem>();
    /// <summary>
    /// Keys are equipment bag slots used to look up EquipmentBagData; values are the card lists
    /// passed to each item.
    /// </summary>
    private Dictionary<int, List<CardInfo>> m_EquipDicionary = new Dictionary<int, List<CardInfo>>();

    void Start()
    {
        MenuObject.Instance.onPutOnEquipmentResult += onPutOnEquipmentResult;
        Init();
    }


    void OnDestroy()
    {
        MenuObject.Instance.onPutOnEquipmentResult -= onPutOnEquipmentResult;
    }

    void Init()
    {
        // The items form a fixed pool set in the inspector; none are created at runtime.
        int numMax = m_AutoEquipmentItemList.Count;
        for (int i = 0; i < numMax; i++)
        {
            m_AutoEquipmentItemList[i].OnShwoEquipment += ShwoEquipment;
        }

        numMax = m_BtnList.Count;
        // Every card button shares one handler, which finds the card from the clicked object's
        // Cardholder.
        for (int i = 0; i < numMax; i++)
            m_BtnList[i].AddClickDelegate(SelectCardDelegate);

        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_CloseTeamBtn.AddClickDelegate(CloseTeamDelegate);
        InitInfo();
    }

    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void CloseTeamDelegate(GameObject gObj)
    {
        // Hides the card list and empties every holder.
        NGUITools.SetActive(m_CardListObj, false);
        int numMax = m_CardHolderList.Count;
        for (int i = 0; i < numMax; i++)
        {
            m_CardHolderList[i].MakeEmpty();
        }
    }

    void InitInfo()
    {
        // Cleared first because FindMaxPowerEquipment adds to the dictionary. Deck 1 slots 0–3 are
        // scanned, and empty slots are skipped.
        m_EquipDicionary.Clear();
        DeckInfo tDeckInfo = PlayerInfomation.Instance.DeckData[1];
        for (int i = 0; i < 4; i++)
        {
            if (tDeckInfo.CardSlot.ContainsKey(i))
            {
                CardInfo tCardInfo = tDeckInfo.CardSlot[i];
                PlayerInfoDataTool.FindMaxPowerEquipment((int)EEquipmentPart.EEQUIPMENTPART_WEP, tCardInfo, m_EquipDicionary);//武器
                PlayerInfoDataTool.FindMaxPowerEquipment((int)EEquipmentPart.EEQUIPMENTPART_HEAD, tCardInfo, m_EquipDicionary);//头
                PlayerInfoDataTool.FindMaxPowerEquipment((int)EEquipmentPart.EEQUIPMENTPART_CHEST, tCardInfo, m_EquipDicionary);//上身
                PlayerInfoDataTool.FindMaxPowerEquipment((int)EEquipmentPart.EEQUIPMENTPART_ARM, tCardInfo, m_EquipDicionary);//手部
                PlayerInfoDataTool.FindMaxPowerEquipment((int)EEquipmentPart.EEQUIPMENTPART_FEET, tCardInfo, m_EquipDicionary);//脚部
            }
        }
        CreateItem(m_EquipDicionary);
    }


    #region Delegate
    void onPutOnEquipmentResult()
    {
        // The suggestions are rebuilt from current data before the card list is closed.
        InitInfo();
        NGUITools.SetActive(m_CardListObj, false);
        int numMax = m_CardHolderList.Count;
        for (int i = 0; i < numMax; i++)
        {
            m_CardHolderList[i].MakeEmpty();
        }
        if (m_EquipDicionary.Count == 0)
        {
            // The power dialog below is still shown after the dialog is destroyed.
            PanelManagerCtrl.DestroyDialog(gameObject.name);
        }
        // Indexed by the bag slot that SelectCardDelegate stored.
        PlayerInfoDataTool.ShowCardPowerDlg(PlayerInfomation.Instance.CardData[m_SelectCardSlot]);
    }
    #endregion

    public void ShwoEquipment(EquipmentInfo pEquipmentInfo, List<CardInfo> pCardList)
    {
        m_SelectEquipment = pEquipmentInfo;
        NGUITools.SetActive(m_CardListObj, true);
        int numMax = m_CardHolderList.Count;
        for (int i = 0; i < numMax; i++)
        {
            // Holders beyond the list's length are emptied and hidden. Cards beyond the number of
            // holders are not shown.
            if (i < pCardList.Count)
            {
                NGUITools.SetActive(m_CardHolderList[i].gameObject, true);
                m_CardHolderList[i].Set(pCardList[i]);
            }
            else
            {
                m_CardHolderList[i].MakeEmpty();
                NGUITools.SetActive(m_CardHolderList[i].gameObject, false);
            }
        }
    }

    void SelectCardDelegate(GameObject gObj)
    {
        Cardholder pCardholder = gObj.GetComponent<Cardholder>();
        // An empty holder is ignored before any wait indicator appears.
        if (pCardholder.Card == null)
            return;
        PanelManagerCtrl.ShowWait();
        // The request combines the card's bag id and slot with the chosen equipment's type and bag
        // slot. OldPower is recorded before sending.
        byte uBagId = (byte)pCardholder.Card.Info.BagID;//当前id
        uint uCurCardBagSlot = (uint)pCardholder.Card.Info.bagSlot;//当前id
        m_SelectCardSlot = (int)uCurCardBagSlot;
        EEquipmentPart eType = (EEquipmentPart)m_SelectEquipment.Data.EquipType;
        int uEquipmentBagSlot = m_SelectEquipment.bagSlot;
        PlayerInfoDataTool.OldPower = pCardholder.Card.Info.Power;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.PutOnEquip(uBagId, uCurCardBagSlot, eType, uEquipmentBagSlot));
    }

    void CreateItem(Dictionary<int, List<CardInfo>> tEquipDicionary)
    {
        // Fills the pool in dictionary order. Entries beyond the pool size are logged and not
        // shown, and leftover pool items are hidden. For example, 3 entries with 5 items sets
        // items 0–2 and hides 3–4.
        int num = 0;
        foreach (KeyValuePair<int, List<CardInfo>> item in tEquipDicionary)
        {
            int tEquipmentBagSlot = item.Key;
            EquipmentInfo tEquipmentInfo = PlayerInfomation.Instance.EquipmentBagData[tEquipmentBagSlot];
            List<CardInfo> tValue = item.Value;

            if (num < m_AutoEquipmentItemList.Count)
            {
                m_AutoEquipmentItemList[num].Set(tEquipmentInfo, tValue);
                NGUITools.SetActive(m_AutoEquipmentItemList[num].gameObject, true);
            }
            else
            {
                Debug.LogError("Panel_PveEquipment Class Parse Equipment Error" + tEquipDicionary.Count + "<--");
            }
            num++;
        }
        int tNum = m_AutoEquipmentItemList.Count;
        for (; num < tNum; num++)
        {
            NGUITools.SetActive(m_AutoEquipmentItemList[num].gameObject, false);
        }
    }
}
