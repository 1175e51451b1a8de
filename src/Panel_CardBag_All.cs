/*
 * Card bag variant that lists every card not in a deck and adds a sell mode. The left button
 * toggles the static CanSell flag. A click made while in sell mode asks for confirmation and, on
 * OK, sends a sale request for the selected cards' bag slots. The server reply arrives through
 * MenuObject.onSellItem: it shows a popup, reloads the cards on success, and leaves sell mode.
 */
using System;
using UnityEngine;

public class Panel_CardBag_All : Panel_CardBag
{
    /// <summary>
    /// Static, so the value is shared across instances; both Start and OnDestroy reset it to false.
    /// </summary>
    public static bool CanSell = false;
    [SerializeField] private NGUILabel m_LeftLabel;
    protected override void Start()
    {
        CanSell = false;
        MenuObject.Instance.onSellItem += onSellItem;
        // Hidden before base.Start wires the buttons, so this variant shows no center button.
        NGUITools.SetActive(m_CenterBtn.gameObject, false);
        base.Start();

        InitAll();
        

    }

    protected override void OnDestroy()
    {
       
        MenuObject.Instance.onSellItem -= onSellItem;
        CanSell = false;
        base.OnDestroy();
    }

    protected override void InitCardData()
    {

        m_CardList = PlayerInfoDataTool.GetAllCardsExceptDeck();
        m_CardSelect.MaxSelect = m_CardList.Count;
    }

    protected override void LeftDelegate(GameObject gObj)
    {
        // OnClickLeft sees the state from before the toggle. The first click only enters sell
        // mode; the second click acts on the selection, and the toggle then leaves sell mode
        // whether or not anything was sold.
        OnClickLeft();
        CanSell = !CanSell;
        UpdateLabel();
        
    }

    private void InitAll()
    {

        UpdateLabel();
    }

    private void OnClickLeft()
    {
        if (CanSell)
        {
            if (m_SelectCardList.Count <= 0)
            {
                PanelManagerCtrl.ShowConfirm(StringLoc.Loc("xxxx"));
                
                return;
            }

            string info = string.Format(StringLoc.Loc("tSellCardList"));
            PanelManagerCtrl.ShowConfirm(info, ConFirmSellCardList);
        }
    }

    void ConFirmSellCardList(PopupEndResult Result)
    {
        if (Result == PopupEndResult.OK)
        {
            // Each selected card's bagSlot goes into the request. A wait indicator is shown until
            // onSellItem answers.
            vectorInt slots = new vectorInt();
            for (int i = 0; i < m_SelectCardList.Count; i++)
            {
                slots.Add(m_SelectCardList[i].bagSlot);
            }

            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SaleItem((byte)GameEnum.BAG_CARD, slots));
        }
    }

    private void UpdateLabel()
    {
        if (!CanSell)
        {
            m_LeftLabel.text = StringLoc.Loc("UI_Cardbag_Sell");
        }
        else
        {
            m_LeftLabel.text = StringLoc.Loc("UI_OK");
        }
    }


    protected override void BackDelegate(GameObject gObj)
    {
        PanelManagerCtrl.BringIn("CardAllTeam_Panel");
    }

    void onSellItem(EServerErrorType reason)
    {
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
        // Only a reason value of 0 reloads the list; the popup and the leave-sell-mode steps run
        // for every reply.
        if (reason.Get() == 0)
        {
            UpdateCard();
        }
        CanSell = false;
        UpdateLabel();
    }
}
