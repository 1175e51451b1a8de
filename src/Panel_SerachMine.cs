/*
 * Shows one searched mine and lets the player either attack it, for a public mine, or put a team
 * in it to defend it, for any other mine. Start only wires the buttons, so Set must be called
 * before the panel is used. Set subscribes the MenuObject handlers, starts the countdown and shows
 * the mine. For a public mine it also sends an attack request, which leads through
 * onCreateMineHolePvPGameOk to an opponent request whose reply fills in the defending team.
 * OnDestroy removes the subscriptions, quits a public-mine game and gives up an empty private
 * mine.
 */
using UnityEngine;

public class Panel_SerachMine : MonoBehaviour
{

    [SerializeField]
    NGUILabel m_CostSearch;
    [SerializeField]
    NGUILabel m_LeftLabe;
    [SerializeField]
    MineSimpleInfoItem m_SearchMineResult;
    [SerializeField]
    XUIButton m_CloseBtn;
    [SerializeField]
    XUIButton m_LeftBtn;
    [SerializeField]
    XUIButton m_SearcAgainBtn;
    [SerializeField]
    DeckItem_SwapMine m_Prefab;
    [SerializeField]
    LeftTimeCloseItem m_LeftTimeCloseItem;
    [SerializeField]
    NGUILabel m_MineTips;

    /// <summary>
    /// The mine on show, set by InitSearch and replaced by a new search result or by an update
    /// carrying the same mine ID.
    /// </summary>
    private MineHoleSimpleInfo m_Info;
    /// <summary>
    /// Set by IsPublicMine from m_Info; it picks the attack path or the defend path in every later
    /// branch.
    /// </summary>
    private bool isPublic;
    /// <summary>
    /// Static, so it outlives this panel: it becomes true once a mine is shown and goes back to
    /// false in OnDestroy.
    /// </summary>
    public static bool AccectResponseFlag = false;
    public delegate void OnCloseBtn();
    public event OnCloseBtn onCloseBtn;
    /// <summary>
    /// Static and never reset here. It holds the ID of the mine an attack team was sent against,
    /// and it is also set after a successful defend.
    /// </summary>
    public static long AttackPubilcMineID = 0;
    void Start()
    {
        Init();
        // Only this handler is subscribed in Start. All the others are subscribed in Set, but
        // OnDestroy removes every one of them.
        MenuObject.Instance.on_NewCardMove += On_NewCardMove;
    }


    void OnDestroy()
    {
        MenuObject.Instance.onCreateMineHolePvPGameOk -= onCreateMineHolePvPGameOk;
        MenuObject.Instance.onRequestMineHolePvPOpponent -= onRequestMineHolePvPOpponent;
        MenuObject.Instance.onUpdateMineHoleSimpleInfo -= onUpdateMineHoleSimpleInfo;
        MenuObject.Instance.onexploreMineResult -= onexploreMineResult;
        MenuObject.Instance.onlinktoCardArray -= onlinktoCardArray;
        MenuObject.Instance.onExploreMineFail -= onExploreMineFail;
        MenuObject.Instance.onLeftTimeClose -= ICloseDelegate;
        MenuObject.Instance.on_NewCardMove -= On_NewCardMove;
        AccectResponseFlag = false;
        InputManager.Instance.UnRegister(ICloseDelegate);
        // The quit message matches the attackMine request that InitRequestSearchOpponent sends
        // only for public mines.
        if (isPublic)
        {
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.QuitMineHolePvPGame());
        }
        // AbortMine reads m_Info, so it depends on Set having run.
        AbortMine();
    }

	/// <summary>
	/// 未确定攻占要放弃矿
	/// </summary>
	private void AbortMine()
	{
		// A public mine is left alone. A private mine whose card info has no items is given up
		// when the panel closes, so it is only kept once a team has been placed in it.
		if (isPublic) { }
		else
		{
			if (m_Info.cardinfo.iteminfos.Count == 0)
				PlayerInfoDataTool.AbortMine(m_Info.mineID);
		}
	}


    void InitInfo()
    {
        InitLeftTxt();
        InitLeftBtnState();
        m_SearchMineResult.Set(m_Info);
    }

    void InitLeftTxt()
    {
        if (isPublic)
        {
            m_LeftLabe.text = StringLoc.Loc("UI_Mine_Attacl");
        }
        else
        {
            m_LeftLabe.text = StringLoc.Loc("UI_Mine_Defend");
        }
    }
    void InitLeftBtnState()
    {
        if (isPublic)
        {
            m_LeftBtn.isEnabled = true;
        }
        else
        {
            // A private mine that already holds cards counts as defended, so the button is turned
            // off.
            if( m_Info.cardinfo.iteminfos.Count > 0)
            {
                m_LeftBtn.isEnabled = false;
            }
            else
            {
                m_LeftBtn.isEnabled = true;
            }
        }
    }
    void IsPublicMine()
    {
        // mineType.Get() returns an int, so the enum value is cast before the comparison.
        isPublic = (m_Info.mineType.Get() == (int)EMineHoleType.DEMT_PublicMine);
    }

    void InitMineTips()
    {
        if(m_MineTips != null)
        {
            if(isPublic)
            {
                m_MineTips.text = StringLoc.Loc("tMineTips02");
            }
            else
            {
                m_MineTips.text = StringLoc.Loc("tMineTips01");
            }
        }
    }

    void InitRequestSearchOpponent()
    {
        if (isPublic)
        {
			PanelManagerCtrl.ShowWait();
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.attackMine(m_Info.mineID));
        }
    }

    void InitSelectAttackCard()
    {
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet tPanel = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        tPanel.Set(new DeckInfo());
        tPanel.SetMine();
        // The team dialog's button hands the chosen deck to SwapTeamCard, which starts the attack.
        if (m_Info.mineType.Get() == (int)EMineHoleType.DEMT_PublicMine)
        {
        }
        tPanel.onButtondelegate += SwapTeamCard;
    }

    void SwapTeamCard(DeckInfo pDeckInfo)
    {
        vectorPvPAttackCard tAttackCardList = new vectorPvPAttackCard();
        vectorSPvPFriendCard tFriendCardList = new vectorSPvPFriendCard();
        bool isSendFlag = false;
        // Each filled team position becomes one attack entry from the card bag, using that card's
        // bag slot. If positions 0 and 2 hold cards, the list gets two entries. An empty deck
        // sends nothing.
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            if (pDeckInfo.GetCard(i) != null)
            {
                SPvPAttackCard tInfo = new SPvPAttackCard();
                tInfo.bagID = (byte)GameEnum.BAG_CARD;
                tInfo.slot = (uint)pDeckInfo.GetCard(i).bagSlot;
                tAttackCardList.Add(tInfo);
                isSendFlag = true;
            }
        }

        if (!isSendFlag)
        {
            return;
        }

		PanelManagerCtrl.ShowWait();
        // The attack card list is sent before the game-start request, and the friend card list
        // stays empty.
        Panel_Mine.GiveUpSearch = true;
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SetPvPAttackCard(true, tAttackCardList, tFriendCardList));
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.StartMineHolePvPGame(m_Info.mineOwner));
        AttackPubilcMineID = m_Info.mineID;
        // The chosen deck is saved as the default team only after both requests have gone out.
        CardTool.SaveDefaultTeam(pDeckInfo);
    }


    void InitRequestMineHolePvPOpponent()
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestMineHolePvPOpponent());
    }

    void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_LeftBtn.AddClickDelegate(LeftDelegate);
        m_SearcAgainBtn.AddClickDelegate(SearchDelegate);
    }


    void CloseDelegate(GameObject gObj)
    {
        ICloseDelegate();
    }

    void ICloseDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void onExploreMineFail()
    {
        ICloseDelegate();
    }

    void LeftDelegate(GameObject gObj)
    {
        if (isPublic)
        {
            InitSelectAttackCard();
        }
        else
        {
            PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
            Panel_TeamCardSet tPanel = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
            if(m_Prefab != null)
            {
                tPanel.SetPrefab(m_Prefab.gameObject);
            }
            Debug.LogError("Set Mine Type");
            tPanel.Set(new DeckInfo());
            tPanel.SetMine();
            // The deck chosen in the dialog goes to OnAddTeamToMine, which sends it as this mine's
            // defending team.
            tPanel.onButtondelegate += OnAddTeamToMine;
        }
    }

    void OnAddTeamToMine(DeckInfo pDeckInfo)
    {
        int tBagID = GameEnum.BAG_CARD;
        int tDstBagID = m_Info.mineNumber;
        vectorInt tSlotList = new vectorInt();
        vectorInt tFormationID = new vectorInt();
        bool isSendFlag = false;
        // The slot list is kept in position order, with -1 for an empty position. The formation
        // list is always 0 to TeamMaxNum-1. With cards only in positions 0 and 2, the slot list
        // starts bagSlot0, -1, bagSlot2.
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            tFormationID.Add(i);
            if (pDeckInfo.GetCard(i) != null)
            {
                tSlotList.Add(pDeckInfo.GetCard(i).bagSlot);
                isSendFlag = true;
            }
            else
            {
                tSlotList.Add(-1);
            }
        }

        if (!isSendFlag)
        {
            return;
        }
        // The destination bag ID is the mine number. It is stored under a global key before the
        // request, and the same number is sent cast to a byte.
        TempData.GlobalDatas.AddData("linktoCardArray_DstbagID", tDstBagID);
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.linktoCardArray((uint)tBagID, tSlotList, (byte)tDstBagID, tFormationID,m_Info.mineID));
    }

    void SearchDelegate(GameObject gObj)
    {
        // The current mine type is copied into a new EMineHoleType so that the new search looks
        // for the same kind of mine.
        EMineHoleType t = new EMineHoleType();
        t.Set(m_Info.mineType.Get());
        if (m_Info.mineType.Get() == (int)EMineHoleType.DEMT_PublicMine)
        {
            // A public mine sends the give-up message first. Every mine is then given up before
            // the new explore request goes out.
            PlayerInfoDataTool.SendGiveUpSearchMine(m_Info);
        }
        PanelManagerCtrl.ShowWait();
		PlayerInfoDataTool.AbortMine(m_Info.mineID);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.exploreMine(t));
    }

    public void Set(MineHoleSimpleInfo pInfo)
    {
        MenuObject.Instance.onCreateMineHolePvPGameOk += onCreateMineHolePvPGameOk;
        MenuObject.Instance.onRequestMineHolePvPOpponent += onRequestMineHolePvPOpponent;
        MenuObject.Instance.onUpdateMineHoleSimpleInfo += onUpdateMineHoleSimpleInfo;
        MenuObject.Instance.onexploreMineResult += onexploreMineResult;
        MenuObject.Instance.onlinktoCardArray += onlinktoCardArray;
        MenuObject.Instance.onExploreMineFail += onExploreMineFail;
        MenuObject.Instance.onLeftTimeClose += ICloseDelegate;
        InputManager.Instance.Register(ICloseDelegate);
        // The countdown starts before the mine is shown. When onLeftTimeClose fires, the panel
        // closes.
        InitStartLeftTime();
        InitSearch(pInfo);
    }

    void InitSearch(MineHoleSimpleInfo pInfo)
    {
        AccectResponseFlag = true;
        m_Info = pInfo;
        IsPublicMine();
        InitInfo();
        InitRequestSearchOpponent();
        InitMineTips();
        if(m_CostSearch != null && isPublic)
        {
			// The cost line is shown only for public mines. Its format argument is SearchMineCost
			// combined with the money-type text for MT_RMB.
			m_CostSearch.text = string.Format(StringLoc.Loc("UI_Mine_SearchCost"), GameEnum.SearchMineCost + GameEnum.GetMoneyType((int)EMoneyType.MT_RMB));
        }
    }

    void InitStartLeftTime()
    {
        if(m_LeftTimeCloseItem != null)
        {
            // The end time is the current system time plus SearchMineLeftTime.
            m_LeftTimeCloseItem.StartTime(GameEnum.SearchMineLeftTime + (int)SyncTime.GetSystemTimeLong());
        }
    }

    void On_NewCardMove(bool _Flag)
    {
        if (_Flag)
        {
            transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            // The panel is moved far off screen instead of being turned off, so it stays alive and
            // keeps its subscriptions.
            transform.localPosition = new Vector3(0, -6000, 0);
        }
    }

    void onCreateMineHolePvPGameOk()
    {
        InitRequestMineHolePvPOpponent();
    }

    void onRequestMineHolePvPOpponent(vectoPvPOpponentInfos infoVec)
    {
        // An empty reply is ignored. Otherwise only the first opponent's defending team and guild
        // name are shown.
        if(infoVec.Count <= 0)
        {
            return;
        }
        SDefCardArrayInfo tTeamInfo = ((SPvPOpponentInfo)infoVec[0]).defBag;
        vectorItemInfos tCardList = tTeamInfo.iteminfos;
        m_SearchMineResult.SetTeamInfo(tTeamInfo);
        m_SearchMineResult.InitGuildName(((SPvPOpponentInfo)infoVec[0]).guildName,true);
    }

    void onUpdateMineHoleSimpleInfo(OperationResponse Result, MineHoleSimpleInfo pInfo)
    {
        // Only Update results for the mine on show refresh the panel. Results for other mines are
        // ignored.
        if (Result == OperationResponse.Update)
        {
            if (pInfo.mineID == m_Info.mineID)
            {
                m_Info = pInfo;
                InitInfo();
            }
        }

    }

    void onexploreMineResult(vectorMineHoleSimpleInfo mineIDList)
    {
        // The first mine in the result replaces the current one. For a public mine this sends
        // another attack request, and the countdown starts again.
        InitSearch((MineHoleSimpleInfo)mineIDList[0]);
        InitStartLeftTime();
    }

    void onlinktoCardArray(int DstbagID)
    {
		// A successful defend records this mine ID in the same static field as an attack.
		AttackPubilcMineID = m_Info.mineID;
        PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_DefendprivateMineSucess"), OnDefendSuccess);
    }

    void OnDefendSuccess(PopupEndResult result)
    {
        // Only the OK result closes the panel, and then it raises onCloseBtn for any listener.
        if (result == PopupEndResult.EPER_OK)
        {
            ICloseDelegate();
            if (onCloseBtn != null)
            {
                onCloseBtn();
            }
        }
    }
}
