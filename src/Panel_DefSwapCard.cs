/*
 * Runs a team card swap dialog in which a card selector feeds a team view. Start wires up OK and
 * cancel, which both only destroy the dialog. It also loads the selector with the cards from
 * PlayerInfoDataTool.CanBattleCards and links the team view's hide-select event back to the
 * selector. Set copies the deck's ID, leader slot and card slots into m_DeckInfo and shows the
 * deck in m_TeamItem. OnDestroy clears the player's SelectOpponentName.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_DefSwapCard : MonoBehaviour {
    [SerializeField]
    private XUIButton m_OkBtn;
    [SerializeField]
    private XUIButton m_CancelBtn;
    [SerializeField]
    private XUIButton m_LeaderBtn;
    [SerializeField]
    private TeamItem m_TeamItem;
    [SerializeField]
    private CardSelectPanel m_CardSelectPanel;
    protected List<CardInfo> m_CardList = new List<CardInfo>();
    private DeckInfo m_DeckInfo = new DeckInfo();
		
    void Start()
    {
        Init();
    }
		
    void OnDestroy()
    {
        PlayerInfomation.Instance.SelectOpponentName = string.Empty;
    }
		
    public void Set(DeckInfo pDeckInfo)
    {
        CopyInfo(pDeckInfo);
        m_TeamItem.Set(pDeckInfo);
    }
	
    void CopyInfo(DeckInfo pDeckInfo)
    {
        m_DeckInfo.ID = pDeckInfo.ID;
        m_DeckInfo.LeaderTeamSlot = pDeckInfo.LeaderTeamSlot;
        m_DeckInfo.CardSlot.Clear();
        // Fills m_DeckInfo's own dictionary, so adding or removing slots there later doesn't
        // change pDeckInfo.CardSlot.
        foreach (KeyValuePair<int, CardInfo> pair in pDeckInfo.CardSlot)
        {
            int key = pair.Key;
            CardInfo tInfo = pair.Value;
            m_DeckInfo.CardSlot.Add(key, tInfo);
        }
    }
	
    void InitDeck()
    {
        m_OkBtn.AddClickDelegate(OKDelegate);
        m_CancelBtn.AddClickDelegate(CancelDelegate);
    }
	
    void OKDelegate(GameObject gOBj)
    {
        ClosePanel();
    }
	
    void CancelDelegate(GameObject gOBj)
    {
        ClosePanel();
    }
	
	
	
    void ClosePanel()
    {
		
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
	
    void Init()
    {
        InitDeck();
        InitCardSelect();
        InitTeamDelegate();
    }
	
    void InitTeamDelegate()
    {
        // When the team view hides a card, the selector clears its selection for that card as
        // well.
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
        // MaxSelect is set before Init so the selector starts with a limit of one.
        m_CardSelectPanel.MaxSelect = 1;
        m_CardSelectPanel.Init(m_CardList);
    }
	
	
    void OnSelectBound(DeckItem_Select tDs, bool isSelect)
    {
        // Selecting a card already in the team, matched by bag slot, removes it, and selecting one
        // not in the team adds it. Deselecting always removes it.
        if (isSelect)
        {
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
