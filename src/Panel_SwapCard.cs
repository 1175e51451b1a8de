/*
 * Dialog for swapping a card in a deck. Set copies the deck's ID, leader slot and card slots into
 * a local DeckInfo and shows the deck in the team item. Start wires the buttons, loads the
 * battle-ready cards into a selector limited to one pick, and forwards the team item's hide
 * requests to that selector. Selecting a card toggles it in the team item, while deselecting
 * removes it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_SwapCard : MonoBehaviour
{
    [SerializeField]
    XUIButton m_OkBtn;
    [SerializeField]
    XUIButton m_CancelBtn;
    public bool IsLostIsLand = false;

    [SerializeField]
    protected TeamItem m_TeamItem;
    [SerializeField]
    CardSelectPanel m_CardSelectPanel;

    protected List<CardInfo> m_CardList = new List<CardInfo>();
    protected List<CardInfo> m_SelectCardList = new List<CardInfo>();

    DeckInfo m_DeckInfo = new DeckInfo();


    void Start()
    {
        Init();
    }

    void OnDestroy()
    {
        // Clears the chosen opponent name whenever the dialog goes away, whichever path closed it.
        PlayerInfomation.Instance.SelectOpponentName = string.Empty;
    }

    public void Set(DeckInfo pDeckInfo)
    {
        CopyInfo(pDeckInfo);
        m_TeamItem.Set(pDeckInfo);
    }

    void CopyInfo(DeckInfo pDeckInfo)
    {
        // Copies the slot map entry by entry, so later adds or removes on the caller's CardSlot do
        // not change this one.
        m_DeckInfo.ID = pDeckInfo.ID;
        m_DeckInfo.LeaderTeamSlot = pDeckInfo.LeaderTeamSlot;
        m_DeckInfo.CardSlot.Clear();
        foreach (KeyValuePair<int, CardInfo> t in pDeckInfo.CardSlot)
        {
            int tKey = t.Key;
            CardInfo tvalue = t.Value;
            m_DeckInfo.CardSlot.Add(tKey, tvalue);
        }
    }

    #region InitDeck
    private void InitDeck()
    {
        m_OkBtn.AddClickDelegate(OKDelegate);
        m_CancelBtn.AddClickDelegate(CancelDelegate);

    }

    protected void OKDelegate(GameObject gOBj)
    {
    }

    private void CancelDelegate(GameObject gOBj)
    {
        ClosePanel();
    }

    protected void ClosePanel()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
    #endregion

    private void Init()
    {
        InitDeck();
        InitCardSelect();
        InitTeamDelegate();
    }

    void InitTeamDelegate()
    {
        m_TeamItem.onHideSelect += onHideSelect;
    }

    void onHideSelect(CardInfo pCardInfo)
    {
        m_CardSelectPanel.HideSelect(pCardInfo);
    }

    void InitCardSelect()
    {
        m_CardSelectPanel.onSelectBound += OnSelectBound;
        m_CardList = PlayerInfoDataTool.CanBattleCards();
        // Only one card can be picked at a time.
        m_CardSelectPanel.MaxSelect = 1;
        m_CardSelectPanel.Init(m_CardList);
    }

    private void OnSelectBound(DeckItem_Select tDs, bool isSelect)
    {
        if (isSelect)
        {
            // A selected card that the team already holds, matched by bag slot, is removed
            // instead, so picking the same card twice toggles it off.
            if (m_TeamItem.m_DeckInfo.IsHaveCard(tDs.Card.Info.bagSlot))
            {
                UnEquipmentCard(tDs.Card.Info);
            }
            else
            {
                EquipCard(tDs.Card.Info);
            }
        }
        else
        {
            UnEquipmentCard(tDs.Card.Info);
        }
    }

    void EquipCard(CardInfo pCardInfo)
    {
        m_TeamItem.AddCard(pCardInfo);
    }

    void UnEquipmentCard(CardInfo pCardInfo)
    {
        m_TeamItem.RemoveCard(pCardInfo);
    }


    void On_CombatStart()
    {
    }
}
