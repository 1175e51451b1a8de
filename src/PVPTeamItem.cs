/*
 * Shows the player's default deck from PlayerInfomation.DefDeck in a row of card slots, with its
 * total power. Start subscribes to MenuObject's onlinktoCardArray so the row rebuilds whenever
 * that event fires, and OnDestroy removes the handler. The replace button opens the team dialog on
 * the default deck. It then hands the chosen deck to CardTool.linktoCardArray with the default
 * team ID.
 */
using UnityEngine;
using System.Collections.Generic;
public class PVPTeamItem : MonoBehaviour {
    [SerializeField]
    private XUIButton m_ReplaceBtn;
    [SerializeField]
    private NGUILabel m_TeamPower;

    [SerializeField]
    private TeamSutbelVFXItem m_TeamSutbelVFXItem;

    public int TeamID = 0;

    [SerializeField]
    private List<TeamCardholder> m_CardList = new List<TeamCardholder>();



    public bool IsSwap = false;

    void Start() {
        MenuObject.Instance.onlinktoCardArray += UpdateTeamCardList;
        Init(); 
    }

    void OnDestroy() {
        MenuObject.Instance.onlinktoCardArray -= UpdateTeamCardList;
    }
    #region Init
    void Init() {
        if(m_ReplaceBtn != null) {
            m_ReplaceBtn.AddClickDelegate(ReplaceDelegate);
        }
        InitTeamCardList();
        InitAddTeamCardDelegate();
        InitTeamDetails();
    }

    void InitAddTeamCardDelegate() {
        for(int i = 0; i < m_CardList.Count; i++) {
        }
    }
    /// <summary>
    /// Slots beyond the deck's cards are emptied, and the leader flag is reset on every slot so
    /// only LeaderTeamSlot keeps it.
    /// </summary>
    void InitTeamCardList() {
        DeckInfo tCardIndexList = PlayerInfomation.Instance.DefDeck;
        for(int i = 0; i < m_CardList.Count; i++) {
            if(tCardIndexList.GetCard(i) != null) {
                m_CardList[i].Set(TeamID, tCardIndexList.GetCard(i));
                if(tCardIndexList.LeaderTeamSlot == i) {
                    m_CardList[i].SetLeader(true);
                }
                else {
                    m_CardList[i].SetLeader(false);
                }
            }
            else {
                m_CardList[i].MakeEmpty();
                m_CardList[i].SetLeader(false);
            }
        }

        // The VFX item gets the whole deck, not a list of card IDs.
        if(m_TeamSutbelVFXItem != null) {
            m_TeamSutbelVFXItem.Set(tCardIndexList);
        }
    }
    #endregion
    #region FuncButton
    void ReplaceDelegate(GameObject gObj) {
        SwapTeamCard();
    }
    void SwapTeamCard() {
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet tPanel_TeamCardSet = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        tPanel_TeamCardSet.Set(PlayerInfomation.Instance.DefDeck);
        tPanel_TeamCardSet.onButtondelegate += SwapTeamCard;
    }

    void SwapTeamCard(DeckInfo pDeckInfo) {
        // The chosen deck is tagged as the default team before it is passed on.
        pDeckInfo.ID = GameEnum.DefTeamID;
        CardTool.linktoCardArray(pDeckInfo);
    }

    #endregion
    #region teamDetails
    void InitTeamDetails() {
        m_TeamPower.text = string.Format(StringLoc.Loc("UI_PVPTeamPower"), GetTeamPower());
    }
    /// <summary>
    /// Sums Power over deck slots 0 to m_CardList.Count-1, skipping empty ones: cards of 300 and
    /// 200 with one empty slot give 500.
    /// </summary>
    int GetTeamPower() {

        DeckInfo tCardIndexList = null;
        int TeamPower = 0;

        tCardIndexList = PlayerInfomation.Instance.DefDeck;

        for(int i = 0; i < m_CardList.Count; i++) {
            if(tCardIndexList.GetCard(i) != null) {
                TeamPower += tCardIndexList.GetCard(i).Power;
            }
        }
        return TeamPower;

    }

    #endregion
    #region refresh Info
    public void UpdateTeamLeader(){
        DeckInfo tCardIndexList = null;
        // Does nothing unless this row's TeamID is 5.
        if (this.TeamID != 5)
            return;
        tCardIndexList = PlayerInfomation.Instance.DefDeck;

        for(int i = 0; i < m_CardList.Count; i++) {
            m_CardList[i].UpdateLeaderIcon();
        }

        if(m_TeamSutbelVFXItem != null) {
            m_TeamSutbelVFXItem.Set(tCardIndexList);
        }
    }

    /// <summary>
    /// Update Team CardList
    /// </summary>
    /// <param name="pTeamID"></param>
    public void UpdateTeamCardList(int pTeamID) {
        // pTeamID is not read; every call rebuilds from the default deck.
        InitTeamCardList();
        InitTeamDetails();
    }

    public void AnimationUpdateTeamCardList() {
        InitTeamCardList();
        InitTeamDetails();
    }

    #endregion
}
