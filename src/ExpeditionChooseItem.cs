/*
 * Controls one expedition team slot, which carries a required element, a shown card and choose or
 * employ buttons. The choose button opens ExpeditionSelectCard_Dlg with the player's cards and
 * friends' lead cards of that element; guild slots ask for confirmation first. A pick comes back
 * through onSelectCard. In guild mode it becomes a JoinGuildExpeditionReq to the server; otherwise
 * the slot shows the card and MenuObject is told. Handlers on MenuObject's reselect events empty
 * the holder. The AutoSelect methods fill the slot from supplied lists. IsPlayer records whether
 * the slot holds a friend's lead card.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class ExpeditionChooseItem : MonoBehaviour
{
    [SerializeField] XUIButton m_EmployBtn;
    [SerializeField] XUIButton m_ChooseBtn;
    [SerializeField] Cardholder m_CardHolder;
    [SerializeField] NGUISprite m_ElementSprite;
    [SerializeField] NGUILabel m_ElementLable;
    [SerializeField] NGUILabel m_ElementName;
    [SerializeField] GameObject m_HideObj;
    public int Index = 0;
    public bool IsGuild = false;
    /// <summary>
    /// The required element as a card type value; -1 means the slot has no element.
    /// </summary>
    public int m_Element = -1;
    CardInfo m_CardInfo;

	PlayerInfo m_PlayInfo;
	public PlayerInfo mPlayInfo
	{
		get {return m_PlayInfo;}
	}

    /// <summary>
    /// True after the PlayerInfo overload of Set, that is, when the slot holds a friend's lead
    /// card.
    /// </summary>
    bool IsPlayer = false;

	public bool UseFriend = true;

    public delegate void OnChooseCardForGuild();
    /// <summary>
    /// Raised by InitCard each time a guild slot receives a card.
    /// </summary>
    public event OnChooseCardForGuild onChooseCardForGuild;
	
    public CardInfo Info
    {
        get { return m_CardInfo; }
    }

    void Start()
    {
        MenuObject.Instance.onAgainSelectCardInExpeditionTask += onAgainSelectCardInExpeditionTask;
        MenuObject.Instance.onFriendAgainSelectCardInExpeditionTask += onFriendAgainSelectCardInExpeditionTask;
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onAgainSelectCardInExpeditionTask -= onAgainSelectCardInExpeditionTask;
        MenuObject.Instance.onFriendAgainSelectCardInExpeditionTask -= onFriendAgainSelectCardInExpeditionTask;
    }

    private void Init()
    {
        m_ChooseBtn.AddClickDelegate(ChooseDelegate);
        // Guild slots wire the employ button; non-guild slots hide it.
        if (IsGuild && m_EmployBtn != null)
        {
            m_EmployBtn.AddClickDelegate(EmployDelegate);
        }
        if (!IsGuild && m_EmployBtn != null)
        {
            m_EmployBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Draws the card first, then the element, then decides whether m_HideObj shows.
    /// </summary>
    private void InitInfo()
    {
        InitCard();
        InitElement();
        InitObj();
    }

    private void InitObj()
    {
        // m_HideObj is visible only while no card is stored.
        if (m_HideObj != null)
        {
            if (m_CardInfo != null)
            {
                NGUITools.SetActive(m_HideObj,false);
            }
            else
            {
                NGUITools.SetActive(m_HideObj, true);
            }
        }
    }

    private void InitElement()
    {
        CardTool.InitElement(m_Element,m_ElementSprite);
		if(m_ElementLable != null)
		{
			string str = string.Empty;
	        // Element values other than the three known types leave the label empty.
	        if (m_Element == (int)LocalPlayerData.eCardType.Agile)
	        {
	            str = StringLoc.Loc("eCard_Agile");
	        }
	        else if (m_Element == (int)LocalPlayerData.eCardType.Intelligence)
	        {
	            str = StringLoc.Loc("eCard_Intelligence");
	        }
	        else if (m_Element == (int)LocalPlayerData.eCardType.Power)
	        {
	            str = StringLoc.Loc("eCard_Power");
	        }
	        m_ElementLable.text = str;
		}
    }

    private void InitCard()
    {
        if (m_CardInfo != null)
        {
            m_CardHolder.Set(m_CardInfo);
            if (IsGuild && onChooseCardForGuild != null)
            {
                onChooseCardForGuild();
            }
        }
        else
        {
            m_CardHolder.MakeEmpty();
        }
    }

    private void ChooseDelegate(GameObject gObj)
    {
        if (IsGuild)
        {
            // Guild slots confirm first; other slots go straight into the OK path.
            PanelManagerCtrl.ShowConfirm(StringLoc.Loc("UI_GuildExpeditionChooseCard"), PopUpChooseDelegate);
        }
        else
        {
            PopUpChooseDelegate(PopupEndResult.OK);
        }
    }

    private void PopUpChooseDelegate(PopupEndResult _Result)
    {
        if (_Result == PopupEndResult.OK)
        {
            // Hides the menu and the bottom bar before opening the selection dialog.
            MenuObject.Instance.HidePanel(false);
            Panel_Top.Instance.ShowBottom(false);
            PanelManagerCtrl.ShowDialog("ExpeditionSelectCard_Dlg");
            //显示可选的卡
            List<CardInfo> tList = PlayerInfoDataTool.CanBattleCards();
            // Walks backwards so Remove does not skip entries. It keeps whole cards of this slot's
            // element only; the list is then sorted by SortCardForRarity.
            for (int _Index = tList.Count - 1; _Index >= 0; _Index--)
            {
                CardInfo _Info = tList[_Index];
                if (_Info.IsFragment || _Info.Data.Type != m_Element)
                {
                    tList.Remove(_Info);
                }
            }
            tList.Sort(PlayerInfoDataTool.SortCardForRarity);

            List<PlayerInfo> tList2 = new List<PlayerInfo>(PlayerInfomation.Instance.FriendDict.Values);
			// With UseFriend false the friend list is emptied, and the dialog is told to show its
			// no-friend tip.
			if(!UseFriend)
			{
				tList2.Clear();
			}
            for (int _Index = tList2.Count - 1; _Index >= 0; _Index--)
            {
                CardInfo cInfo = tList2[_Index].LeadCard;
                // Friends with no lead card or a lead card of another element are dropped.
                if (cInfo == null || cInfo.Data.Type != m_Element)
                {
                    tList2.Remove(tList2[_Index]);
                }
            }

            // SortPlayerRarity sorts friends by ascending lead-card rarity.
            tList2.Sort(SortPlayerRarity);
            
            Panel_ExpeditionSelectCard tPanel = PanelManagerCtrl.GetDialogComponent<Panel_ExpeditionSelectCard>("ExpeditionSelectCard_Dlg");
            tPanel.Set(tList, tList2,Index);
			tPanel.TipForNoCanUseFriend(!UseFriend);
            // The dialog reports the pick back through onSelectCard.
            tPanel.onSelectCard += onSelectCard;
        }
    }

    private void EmployDelegate(GameObject _Obj)
    {
        // Does nothing unless the unfinished guild expedition is in guildExpeditionMap.
        long guildExpeditionTaskId = Panel_GuildExpedition.m_UnFinishedExpeditionID;
        if (!PlayerInfomation.Instance.guildExpeditionMap.ContainsKey(guildExpeditionTaskId))
        {
            return;
        }
        SGuildExpeditionTask sInfo = PlayerInfomation.Instance.guildExpeditionMap[guildExpeditionTaskId];


        //雇佣费用
        Dictionary<int, ConversionNumChangeData> data = DataManager.Instance.ConversionNumChangeData;
        Dictionary<int, int> dic = new Dictionary<int, int>();
        int maxNum = 0;
        // Maps Num to NeedGold for every entry whose Type is 6, and tracks the highest NeedGold as
        // a fallback. Num values must be unique among these entries, because Dictionary.Add throws
        // on a duplicate key.
        foreach (KeyValuePair<int,ConversionNumChangeData> kv in data)
        {
            ConversionNumChangeData NewData = kv.Value;
            if (NewData.Type == 6)
            {
                dic.Add(NewData.Num,NewData.NeedGold);      
                if(NewData.NeedGold>=maxNum)
                {
                    maxNum = NewData.NeedGold;
                }
            }
        }

        // The cost for the next robot is used when listed. With robotNum 2 the Num 3 price is
        // shown; if Num 3 is missing, the highest price is shown.
        if (dic.ContainsKey(sInfo.robotNum + 1))
        {
            maxNum = dic[sInfo.robotNum + 1];
        }

        PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_GuildExpeditionEmployCost"),maxNum), PopEmployDelegate);
        
    }

    private void PopEmployDelegate(PopupEndResult _Result)
    {
        if (_Result == PopupEndResult.OK)
        { 
            PanelManagerCtrl.ShowWait();
            //发起预约请求
            long guildExpeditionTaskId = Panel_GuildExpedition.m_UnFinishedExpeditionID;
            int slot = Index;
            // A card slot of -1 sends the join request with no own card for this slot.
            int cardslot = -1;
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.JoinGuildExpeditionReq(guildExpeditionTaskId, slot, cardslot));
        }
    }

    void onSelectCard(int pIndex, CardInfo pCInfo, PlayerInfo pPInfo)
    {
        // A guild pick only sends the join request with the dialog's slot index and the card's bag
        // slot; the display is left unchanged and the method returns.
        if (IsGuild && pCInfo != null && Panel_GuildExpedition.m_UnFinishedExpeditionID != 0)
        {
            PanelManagerCtrl.ShowWait();
            //发起预约请求
            long guildExpeditionTaskId = Panel_GuildExpedition.m_UnFinishedExpeditionID;
            int slot = pIndex;
            int cardslot = pCInfo.bagSlot;

            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.JoinGuildExpeditionReq(guildExpeditionTaskId, slot, cardslot));
            return;
        }

        if (pCInfo != null)
        {
            // MenuObject is told before Set. Whatever the reselect handlers do to this slot's
            // holder, Set then redraws it with the new card.
            MenuObject.Instance.AgainSelectCardInExpeditionTask(pCInfo);
            Set(pCInfo.Data.Type, pCInfo);
            MenuObject.Instance.On_AutoCalExpeditionEndTime();
        }
        else if (pPInfo != null)
        {
            MenuObject.Instance.On_FriendAgainSelectCardInExpeditionTask(pPInfo);
            // A friend pick stores the player and shows their lead card.
            Set(pPInfo.LeadCard.Data.Type, pPInfo, true);
            MenuObject.Instance.On_AutoCalExpeditionEndTime();
        }
    }

    void onAgainSelectCardInExpeditionTask(CardInfo pInfo)
    {
        // Empties the holder when the announced card has the same bag slot as this slot's card;
        // m_CardInfo itself is kept.
        if (m_CardInfo != null && pInfo.bagSlot == m_CardInfo.bagSlot)
        {
            m_CardHolder.MakeEmpty();
        }
    }

    void onFriendAgainSelectCardInExpeditionTask(PlayerInfo pInfo)
    {
        // Any friend reselection empties every slot that has an element and holds a friend card,
        // whoever the friend is.
        if (IsHaveElement() && IsOurOrFriend())
        {
            m_CardHolder.MakeEmpty();
        }
    }
    
    public void MakeEmpty()
    {
        m_CardHolder.MakeEmpty();
        // Resetting m_Element makes IsHaveElement false, which disables the AutoSelect methods for
        // this slot.
        m_Element = -1;
        InitObj();
    }
    
    public void Set(int pElement, CardInfo pCardInfo = null)
    {
        m_Element = pElement;
        m_CardInfo = pCardInfo;
        InitInfo();
        // IsPlayer is reset here, which is why the PlayerInfo overload sets it back to true after
        // calling this one.
        IsPlayer = false;
    }

    public void Set(int pElement, PlayerInfo pInfo, bool flag)
    {
        m_PlayInfo = pInfo;
        Set(pElement, pInfo.LeadCard);
        IsPlayer = true;
    }

    /// <summary>
    /// Reads the card actually shown by the holder, so it returns -1 after a MakeEmpty even if
    /// m_CardInfo is still set.
    /// </summary>
    public int CardSlot()
    {
        if (m_CardHolder.Card != null)
        {
            return m_CardHolder.Card.Info.bagSlot;
        }
        return -1;
    }

    public bool IsEmpty()
    {
        
        return m_CardHolder.Card == null;
    }

    public bool IsOurOrFriend()
    {
        return IsPlayer;
    }

    public bool IsHaveElement()
    {
        return m_Element != -1;
    }

    /// <summary>
    /// 0 hides both buttons, 1 shows only choose, 2 shows only employ, and other values change
    /// nothing. Slots without an employ button ignore every call.
    /// </summary>
    public void SwitchBtn(int _Flag)
    {
        if (m_EmployBtn == null)
        {
            return;
        }
        if (_Flag == 0)
        {
            m_EmployBtn.gameObject.SetActive(false);
            m_ChooseBtn.gameObject.SetActive(false);
        }
        else if (_Flag == 1)
        {
            m_EmployBtn.gameObject.SetActive(false);
            m_ChooseBtn.gameObject.SetActive(true);
        }
        else if (_Flag == 2)
        {
            m_EmployBtn.gameObject.SetActive(true);
            m_ChooseBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Takes the first card that passes OnTestFlag and whose bag slot is not a key of
    /// pAlreadyChooseList. The slot shows that card and the method returns its bag slot; otherwise
    /// it returns -1.
    /// </summary>
    public int AutoSelectSelfCard(List<CardInfo> pCardInfoList, Dictionary<int, int> pAlreadyChooseList)
    {
        if (!IsHaveElement())
        {
            return -1;
        }
        
        //先判断是否选中我自己的卡
        for (int i = 0; i < pCardInfoList.Count; i++)
        {
            CardInfo _Info = pCardInfoList[i];
            if (OnTestFlag(_Info))
            {
                if (!pAlreadyChooseList.ContainsKey(_Info.bagSlot))
                {
                    Set(_Info.Data.Type, _Info);
                    return _Info.bagSlot;
                }
            }
        }
        return -1;
    }

    public string AutoSelectFriendCard(List<PlayerInfo> pPlayInfoList, string friendAccount)
    {
        string str = string.Empty;
        if (!IsHaveElement())
        {
            return str;
        }
		// When friendAccount is a key of FriendDict, the method returns empty without choosing. An
		// empty account in that case is also logged as an error.
		if(PlayerInfomation.Instance.FriendDict.ContainsKey(friendAccount))
		{
            if (friendAccount.Length == 0)
            {
                LogManager.Log_Error("Expedition Task Auto Card Error");
            }
			return string.Empty;
		}
        //若没有选中我的卡，判断是否选择好友的卡
        for (int i = 0; i < pPlayInfoList.Count; ++i)
        {
            PlayerInfo playInfo = pPlayInfoList[i];
            CardInfo _Info = playInfo.LeadCard;
            if (OnTestFlagForFriend(playInfo))
            {
                Set(_Info.Data.Type, playInfo, true);
                return playInfo.Account;
            }
        }
        return string.Empty;
    }

    //筛选卡
    private bool OnTestFlag(CardInfo tInfo)
    {
        // A card qualifies only if it is whole, can go on expeditions and matches this slot's
        // element.
        if (!tInfo.IsFragment && tInfo.CanExpedition && m_Element == tInfo.Data.Type)
        {
            return true;
        }
        return false;
    }

    private bool OnTestFlagForFriend(PlayerInfo pPlayerInfo)
    {
        CardInfo tInfo = pPlayerInfo.LeadCard;
        // A friend qualifies only with a whole lead card of this element while the player can go
        // on expeditions.
        if (tInfo != null && !tInfo.IsFragment && pPlayerInfo.CanExpedition() && m_Element == tInfo.Data.Type)
        {
            return true;
        }
        return false;
    }

    private int SortPlayerRarity(PlayerInfo a, PlayerInfo b)
    {
        // A missing lead card on either side compares as equal.
        if (a.LeadCard == null || b.LeadCard == null)
        {
            return 0;
        }
        else if (a.LeadCard.Data.Rarity > b.LeadCard.Data.Rarity)
        {
            return 1;
        }
        else if (a.LeadCard.Data.Rarity < b.LeadCard.Data.Rarity)
        {
            return -1;
        }
        return 0;
    }
}
