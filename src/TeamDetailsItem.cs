/*
 * Shows one team: its name, a level lock, four action buttons, its card slots, total power and the
 * leader's skill. Init returns early for locked teams, so they get no click handlers and no card
 * data. A slot click is handled according to m_CardTeamType: leader mode sends a captain
 * selection, replace mode sends an unequip, and none mode opens card info or the team set dialog.
 * Requests record their parameters in TempData.GlobalDatas before sending. UpdateTeamLeader,
 * UpdateTeamCardList and AnimationUpdateTeamCardList redraw the team from the current deck data.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamDetailsItem : MonoBehaviour
{
    [SerializeField]
    NGUILabel m_TeamLabel;
    [SerializeField]
    NGUILabel m_TeamDetails = null;

    [SerializeField]
    List<NGUISprite> m_LockSpite;


    

    [SerializeField]
    XUIButton m_DefaultBtn = null;
    [SerializeField]
    XUIButton m_AutoBtn = null;
    [SerializeField]
    NGUILabel m_ReplaceLabel;

    [SerializeField]
    XUIButton m_ReplaceBtn = null;
    [SerializeField]
    XUIButton m_LeaderBtn = null;

    [SerializeField]
    CardSKillItem m_CardSKillItem = null;

    [SerializeField]
    NGUILabel m_DeckAtk = null;

    [SerializeField]
    GameObject m_LeaderBoxObj;

    [SerializeField]
    GameObject TeamLockObj = null; 
    [SerializeField]
    NGUILabel m_LockLab = null; 

    public enum CARDTEAM_TYPE
    {
        CARDTEAM_NONE,
        CARDTEAM_LEADER,
        CARDTEAM_LOCK,
        CARDTEAM_REPLACE,
    }

    /// <summary>
    /// Decides what a slot click does. SetLeaderState and ShowCardTeamDetails change it.
    /// </summary>
    public CARDTEAM_TYPE m_CardTeamType = CARDTEAM_TYPE.CARDTEAM_NONE;

    [SerializeField]
    List<TeamCardholder> m_CardList = new List<TeamCardholder>();

    public int TeamID = 0;
    /// <summary>
    /// Stays 0 when TeamID is outside the lock table, so such a team is never locked.
    /// </summary>
    int UnLockLevel = 0; 

    // Use this for initialization
    void Start()
    {
        Init();
    }

    void OnDestroy()
    {

    }

    //基础信息
    void Init()
    {
        // Guards the table lookup. For example, TeamID 3 with a table of length 3 skips it, and
        // both labels keep their prefab text.
        if (TeamID < GameEnum.TeamLockLevel.Length)
        {
            UnLockLevel = GameEnum.TeamLockLevel[TeamID];
            m_LockLab.text = string.Format(StringLoc.Loc("tLockTeam"), UnLockLevel);
            m_TeamLabel.text = string.Format(StringLoc.Loc("tCardTeamName"), TeamID);
        }
        
        // A locked team has its buttons disabled and returns before any delegates are added or
        // slots filled.
        if(PlayerInfomation.Instance.Level < UnLockLevel)
        {
            m_DefaultBtn.isEnabled = false;
            m_AutoBtn.isEnabled = false;
            m_ReplaceBtn.isEnabled = false;
            m_LeaderBtn.isEnabled = false;
            LockTeam(true);   
            return;
        }
        LockTeam(false);   

        NGUITools.SetActive(m_LeaderBoxObj, false);
        m_DefaultBtn.AddClickDelegate(DefaultDelegate);
        m_AutoBtn.AddClickDelegate(AutoDelegate);
        m_ReplaceBtn.AddClickDelegate(ReplaceDelegate);
        m_LeaderBtn.AddClickDelegate(LeaderDelegate);
        
        // The button states are set before the slots and details are filled from the deck.
        SetAutoAndDefaultState();
        InitAddTeamCardDelegate();
        InitTeamCardList();
        InitTeamDetails();
    }

    void LockTeam(bool flag)
    {
        NGUITools.SetActive(TeamLockObj,flag);
    }

    void InitAddTeamCardDelegate()
    {
        for (int i = 0; i < m_CardList.Count; i++)
        {
            // Each slot object must carry an XUIButton. The clicked object is later resolved back
            // to its TeamCardholder.
            m_CardList[i].GetComponent<XUIButton>().AddClickDelegate(LookAtCardDetailInfo);
        }
    }

    void InitTeamCardList()
    {
        if (!PlayerInfomation.Instance.DeckData.ContainsKey(TeamID))
            return;

        DeckInfo tInfo = PlayerInfomation.Instance.DeckData[TeamID];
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (tInfo.GetCard(i) != null)
                m_CardList[i].Set(TeamID, tInfo.GetCard(i));
            else
            {
                m_CardList[i].MakeEmpty();
            }
        }
    }

    void InitTeamDetails()
    {
        // The power text is written even without a deck, showing 0, while the skill item is only
        // set when a deck exists.
        m_DeckAtk.text = string.Format(StringLoc.Loc("tCardDeckAtk"), GetDeckAtk());

        if (!PlayerInfomation.Instance.DeckData.ContainsKey(TeamID))
            return;
        DeckInfo tInfo = PlayerInfomation.Instance.DeckData[TeamID];
        CardInfo LeaderCard = tInfo.GetLeaderCard();
        m_CardSKillItem.Set(LeaderCard, true);
    }

    //从队列 查看卡片详细信息
    void LookAtCardDetailInfo(GameObject gObj)
    {
        TeamCardholder tCard = gObj.GetComponent<TeamCardholder>();

        if (tCard == null)
            return;

        // In every mode an empty slot does nothing, except in none mode, where it opens the team
        // set dialog.
        if (m_CardTeamType == CARDTEAM_TYPE.CARDTEAM_LEADER)
        {
            if (tCard.Card != null)
            {
                PanelManagerCtrl.ShowWait();

                int DstbagID = TeamID;
                int Dstslot = tCard.TeamSlot;
                // The destination bag and slot are stored under fixed keys before the request is
                // sent.
                TempData.GlobalDatas.AddData("selectCaptainCard_DstbagID", DstbagID);
                TempData.GlobalDatas.AddData("selectCaptainCard_Dstslot", Dstslot);
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.selectCaptainCard(DstbagID, Dstslot));
            }
        }
        else if (m_CardTeamType == CARDTEAM_TYPE.CARDTEAM_REPLACE)
        {
            if (tCard.Card != null)
            {
                UnEquipTeamCard(gObj.GetComponent<TeamCardholder>());
            }
        }
        else if (m_CardTeamType == CARDTEAM_TYPE.CARDTEAM_NONE)
        {
            if (tCard.Card != null)
            {
                PanelManagerCtrl.BringIn("CardInfoHome_Panel", SwitchType.None);
                PanelManagerCtrl.GetPanelComponent<Panel_HomeCardInfo>("CardInfoHome_Panel").Set(tCard.Card.Info);
            }
            else if (PlayerInfomation.Instance.DeckData.ContainsKey(TeamID))
            {
                PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
                Panel_TeamCardSet mPanel = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
                mPanel.Set(PlayerInfomation.Instance.DeckData[TeamID]);
                // SwapTeamCard is subscribed to the dialog's callback each time the dialog is
                // opened from here or from ReplaceDelegate.
                mPanel.onButtondelegate += new Panel_TeamCardSet.OnButtondelegate(SwapTeamCard);
            }
        }
    }

    void UnEquipTeamCard(TeamCardholder pTeamCardholder)
    {
        int _DstbagID = TeamID;
        // The bag ID is stored even when the slot check below fails and no request is sent.
        TempData.GlobalDatas.AddData("onUnEquipCardArray_DstbagID", _DstbagID);
        int _Dstslot = pTeamCardholder.TeamSlot;
        if (_Dstslot >= 0)
        {
            PanelManagerCtrl.ShowWait();
            // The team ID is narrowed to byte and the slot to uint for the request.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.UnEquipCardArray((byte)_DstbagID, (uint)_Dstslot));
        }
        else
        {
            Debug.LogError("TeamDetailsItem Error. Info DstbagID:" + _DstbagID + "Dstslot:" + _Dstslot);
        }
    }


    void DefaultDelegate(GameObject gObj)
    {
        // Team 1 cannot take the default request and only team 1 takes the auto request, matching
        // SetAutoAndDefaultState.
        if (TeamID == 1)
        {
            return;
        }
        PanelManagerCtrl.ShowWait();
        TempData.GlobalDatas.AddData("selectDefCardArray_DstbagID", TeamID);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.selectDefCardArray(TeamID));
    }
    void AutoDelegate(GameObject gObj)
    {
        if (TeamID != 1)
        {
            return;
        }
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.selectMaxPowerCardArray());
    }
    void ReplaceDelegate(GameObject gObj)
    {
        if (!PlayerInfomation.Instance.DeckData.ContainsKey(TeamID))
            return;
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet mPanel = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        mPanel.Set(PlayerInfomation.Instance.DeckData[TeamID]);
        mPanel.onButtondelegate += new Panel_TeamCardSet.OnButtondelegate(SwapTeamCard);
    }

    void SwapTeamCard(DeckInfo pDeckInfo)
    {
        CardTool.linktoCardArray(pDeckInfo);
    }

    /// <summary>
    /// Enters leader mode and shows the leader box, so the next filled slot clicked becomes the
    /// captain request.
    /// </summary>
    void LeaderDelegate(GameObject gObj)
    {
        SetLeaderState(true);
    }

    void SetLeaderState(bool bFlag)
    {
        if(m_LeaderBoxObj != null)
        {
            NGUITools.SetActive(m_LeaderBoxObj,bFlag);    
        }



        if(bFlag)
            m_CardTeamType = CARDTEAM_TYPE.CARDTEAM_LEADER;
        else
            m_CardTeamType = CARDTEAM_TYPE.CARDTEAM_NONE;
    }

    /// <summary>
    /// Sums Power over deck positions 0 to m_CardList.Count minus 1, skipping empty ones. For
    /// example, powers 100, an empty slot and 250 give 350.
    /// </summary>
    int GetDeckAtk()
    {
        int Attack = 0;
        if (!PlayerInfomation.Instance.DeckData.ContainsKey(TeamID))
            return Attack;

        DeckInfo tInfo = PlayerInfomation.Instance.DeckData[TeamID];
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (tInfo.GetCard(i) != null)
            {
                Attack += tInfo.GetCard(i).Power;
            }
        }

        return Attack;
    }
    /// <summary>
    /// Leaves leader mode, refreshes every slot's leader marker and redraws the details. It does
    /// nothing when the deck is missing.
    /// </summary>
    public void UpdateTeamLeader()
    {
        if (!PlayerInfomation.Instance.DeckData.ContainsKey(TeamID))
            return;
        SetLeaderState(false);

        DeckInfo tInfo = PlayerInfomation.Instance.DeckData[TeamID];
        for (int i = 0; i < m_CardList.Count; i++)
        {
            m_CardList[i].UpdateLeaderIcon();
        }
        InitTeamDetails();
    }
    public void UpdateTeamCardList()
    {
        InitTeamCardList();
        InitTeamDetails();
    }

    /// <summary>
    /// Same as UpdateTeamCardList except that a missing deck also skips the detail refresh, so the
    /// power text is not reset to 0.
    /// </summary>
    public void AnimationUpdateTeamCardList()
    {
        if (!PlayerInfomation.Instance.DeckData.ContainsKey(TeamID))
            return;

        DeckInfo tInfo = PlayerInfomation.Instance.DeckData[TeamID];
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (tInfo.GetCard(i) != null)
                m_CardList[i].Set(TeamID, tInfo.GetCard(i));
            else
            {
                m_CardList[i].MakeEmpty();
            }
        }
        InitTeamDetails();
    }



    /// <summary>
    /// 设置是否为默认按钮或自动按钮
    /// </summary>
    public void SetAutoAndDefaultState()
    {
        // Team 1 gets only the auto button and every other team only the default button.
        m_AutoBtn.isEnabled = (TeamID == 1);
        m_DefaultBtn.isEnabled = ((TeamID == 1) ? false : true);
    }

    #region 卡片信息相关
    //显示卡片的详细信息
    public void ShowCardTeamDetails(bool pShow)
    {
        NGUITools.SetActive(m_CardSKillItem.gameObject, pShow);
        NGUITools.SetActive(m_AutoBtn.gameObject, pShow);
        NGUITools.SetActive(m_LeaderBtn.gameObject, pShow);
        NGUITools.SetActive(m_ReplaceBtn.gameObject, pShow);
        NGUITools.SetActive(m_CardSKillItem.gameObject, pShow);
        // Showing the details restores normal clicks, while hiding them switches to replace mode,
        // so slot clicks then unequip cards.
        if (pShow)
        {
            m_CardTeamType = CARDTEAM_TYPE.CARDTEAM_NONE;
        }
        else
        {
            m_CardTeamType = CARDTEAM_TYPE.CARDTEAM_REPLACE;
        }
    }
    #endregion
}
