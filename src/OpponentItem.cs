/*
 * Shows one PvP opponent: Set stores the PlayerInfo and fills the name, rank, team power and card
 * slots from its deck. The details button opens a dialog with the same info. The challenge button
 * records the opponent's account, opens the team picker with the saved PvP team and, when a team
 * is chosen, sends that team and a start request to the server. Set must run before any click,
 * since both handlers read the stored opponent.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpponentItem : MonoBehaviour {
    [SerializeField]
    private XUIButton m_DetailsBtn;
    [SerializeField]
    private XUIButton m_ChallengeBtn;

    [SerializeField]
    private NGUILabel m_RankLabel;
    [SerializeField]
    private NGUILabel m_TeamePower;
    [SerializeField]
    private NGUILabel m_TeamName;


    [SerializeField]
    private TeamSutbelVFXItem m_TeamSutbelVFXItem;

    private PlayerInfo m_PvPOpponentInfo;

    public int TeamPower = 0;

    [SerializeField]
    private List<TeamCardholder> m_OppEquipSlots = new List<TeamCardholder>();

    void Start() {
        Init();
    }

    private void Init() {
        m_DetailsBtn.AddClickDelegate(DetailsBtnDelegate);
        m_ChallengeBtn.AddClickDelegate(ChallengeBtnDelegate);
    }

    public void Set(PlayerInfo OpponentInfo) {
        m_PvPOpponentInfo = OpponentInfo;
        InitInfo();
    }

    private void InitInfo() {
        m_TeamName.text = m_PvPOpponentInfo.Nickname;
        m_RankLabel.text = string.Format(StringLoc.Loc("UI_PVPRank"), m_PvPOpponentInfo.PVPRank);

        TeamPower = InitTeamInfo();

        m_TeamePower.text = string.Format(StringLoc.Loc("UI_PVPTeamPower"),TeamPower);
    }

    /// <summary>
    /// Slots are cleared and hidden first so a previous opponent's cards don't linger. Deck entries
    /// then fill slots 0, 1, 2… in enumeration order, so the deck must not hold more entries than
    /// there are slots. Example: powers 100, 250 and 150 return 500 with three slots shown.
    /// </summary>
    int InitTeamInfo() {
        int teamPower = 0;
        for(int i = 0; i<m_OppEquipSlots.Count; i++) {
            m_OppEquipSlots[i].MakeEmpty();
            NGUITools.SetActive(m_OppEquipSlots[i].gameObject,false);
        }

        List<int> cardIDList = new List<int>();
        int index = 0;

        foreach(KeyValuePair<int,CardInfo> pair in m_PvPOpponentInfo.Deck){
            CardInfo data = pair.Value;
            teamPower += data.Power;

            m_OppEquipSlots[index].Set(6, data);
            NGUITools.SetActive(m_OppEquipSlots[index].gameObject,true);
			// The leader is matched by deck key, not by the slot index the card lands in.
			if(m_PvPOpponentInfo.LeaderSlot == pair.Key) { 
				m_OppEquipSlots[index].SetLeader(true);
			}

            index++;
            cardIDList.Add(data.ID);
        }

        // Zero-pads the ID list to TeamMaxNum entries before it goes to the VFX item.
        for(int i = index; i < GameEnum.TeamMaxNum; i++) {
            cardIDList.Add(0);
        }

        if(m_TeamSutbelVFXItem != null) {
            m_TeamSutbelVFXItem.Set(cardIDList);
        }
        return teamPower;
    }

    void DetailsBtnDelegate(GameObject tObj) {
        PanelManagerCtrl.ShowDialog("PVPOpponentDetails_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_PVPOpponentDetails>("PVPOpponentDetails_Dlg").Set(m_PvPOpponentInfo);
    }

    void ChallengeBtnDelegate(GameObject tObj) {
        // SwapTeamCard reads this back for the start request.
        PlayerInfomation.Instance.SelectOpponentName = m_PvPOpponentInfo.Account;

        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet tPanel_TeamCardSet =  PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        tPanel_TeamCardSet.Set(CardTool.PrPVPTeam());
        tPanel_TeamCardSet.onButtondelegate += SwapTeamCard;
    }


    void SwapTeamCard(DeckInfo pDeckInfo) {

        PanelManagerCtrl.ShowWait();
        vectorPvPAttackCard cardList = new vectorPvPAttackCard();

        //傳送編隊信息
        for (int i = 0; i < m_OppEquipSlots.Count; i++) {
            if (pDeckInfo.GetCard(i) != null){
                SPvPAttackCard c = new SPvPAttackCard();
                c.bagID = (byte)GameEnum.BAG_CARD;
                c.slot = (uint)pDeckInfo.GetCard(i).bagSlot;
                cardList.Add(c);
            }
        }

        vectorSPvPFriendCard tfriendCard = new vectorSPvPFriendCard();

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SetPvPAttackCard(false, cardList, tfriendCard));
        
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.StartPvPGame(PlayerInfomation.Instance.SelectOpponentName));

        CardTool.SavePVPTeam(pDeckInfo);
    }

}
