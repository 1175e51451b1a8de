/*
 * Guild daily-liveness screen. It shows guild and personal liveness totals, lists one item per
 * entry in the daily-event table, and handles the guild-boss, expedition, shop-reward and status
 * replies. Start subscribes to eight MenuObject events, registers the back input and hides the
 * bottom bar; OnDestroy removes each subscription. Init fills the labels, builds the items and at
 * once asks the server for boss info. The first reply to that request only sets whether the boss
 * is shown as open on the items.
 */
using System.Collections.Generic;

using UnityEngine;

public class Panel_GuildLivenessDetailInfo : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake to the most recently awoken instance.
	/// </summary>
	public static Panel_GuildLivenessDetailInfo Instance = null;
	
	[SerializeField]
    private NGUILabel m_PlayerLiveness;
	
	[SerializeField]
    private NGUILabel m_GuildLiveness;
	
	[SerializeField]
    private NGUIGrid m_Grid;
	
	[SerializeField]
    private GuildLivenessProgressItem m_ProgressItem;
	
	[SerializeField]
    private LivenessInfoItem m_Prefab;
	
	[SerializeField]
	private XUIButton m_BackBtn;
	
	/// <summary>
	/// Static index of the selected daily event, not set in this class. When an expedition reply
	/// arrives it is read as a key into the daily-event table.
	/// </summary>
	public static int GuildEventIndex = 0;
	/// <summary>
	/// Static switch, not set to true in this class. When true, the next boss reply after the first
	/// opens the boss info or explains why it cannot; then the switch is cleared.
	/// </summary>
	public static bool GuildBossLookFlag = false;
	
	/// <summary>
	/// False until the first boss reply arrives, which only configures the items.
	/// </summary>
	private bool InitGuildBossFlag = false;
	
	private List<LivenessInfoItem> m_LivenessInfoItemList = new List<LivenessInfoItem>();
	private bool m_IsHide;
	
	public static GuildDailyEventIndex sGuildDailyEventIndex = new GuildDailyEventIndex();
	
	private void Awake()
	{
		Instance = this;
		m_IsHide = true;
	}
	
	private void Start () 
    {
		MenuObject.Instance.onBuyItemSuccAck += On_BuyItemSuccAck;
		MenuObject.Instance.onRequestShopBoxData += onRequestShopBoxData;
		MenuObject.Instance.onGetGuildBossResult += On_GetGuildBossResult;
		MenuObject.Instance.on_GuildDailyStatus_rsponse += on_GuildDailyStatus_rsponse;
		MenuObject.Instance.onGetGuildExpedition += onGetGuildExpedition;
		MenuObject.Instance.onCreateGuildExpedition += onCreateGuildExpedition;
		MenuObject.Instance.onGuildDailyLiveness_update += onGuildDailyLiveness_update;
		MenuObject.Instance.onUpdateLiveness += On_UpdateLiveness;
		
		InputManager.Instance.Register(IBackBtnDelegate);
		Panel_Top.Instance.ShowBottom(false);
		Init();
	}
	
	private void OnDestroy()
	{
		MenuObject.Instance.onBuyItemSuccAck -= On_BuyItemSuccAck;
		MenuObject.Instance.onGetGuildBossResult -= On_GetGuildBossResult;
		MenuObject.Instance.onRequestShopBoxData -= onRequestShopBoxData;
		MenuObject.Instance.on_GuildDailyStatus_rsponse -= on_GuildDailyStatus_rsponse;
		MenuObject.Instance.onGetGuildExpedition -= onGetGuildExpedition;
		MenuObject.Instance.onCreateGuildExpedition -= onCreateGuildExpedition;
		MenuObject.Instance.onGuildDailyLiveness_update -= onGuildDailyLiveness_update;
		MenuObject.Instance.onUpdateLiveness -= On_UpdateLiveness;
		
		InputManager.Instance.UnRegister(IBackBtnDelegate);
	}
	
	private void Init()
	{
		InitLivenessInfo();
		InitDelegate();
		InitItem();
		RequestGuildBossInfo();
	}
	
	private void InitDelegate()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
    }
	
	private void InitItem()
	{
		m_LivenessInfoItemList.Clear();
		
		foreach (KeyValuePair<int, GuildDailyEventData> b in DataManager.Instance.GuildDailyEventData)
		{
			int k = b.Key;
			GuildDailyEventData v = b.Value;
			
			GameObject go = NGUITools.AddChild(m_Grid.gameObject, m_Prefab.gameObject);

            LivenessInfoItem item = go.GetComponent<LivenessInfoItem>();

            item.Set(k);

            // Names give descending order of points needed: 10^13 minus NeedPoints, padded to 13
            // digits. So 300 gives 9999999999700 and 500 gives 9999999999500, which comes first by
            // name.
            go.name = string.Format("{0:0000000000000}", (10000000000000L - v.NeedPoints()));
			m_LivenessInfoItemList.Add(item);
		}
		m_Grid.Reposition();
	}
	
	private void InitLivenessInfo()
	{
		// Guild liveness is shown as current/max inside the localized format; personal liveness is
		// a single value.
		m_GuildLiveness.text = string.Format(StringLoc.Loc("UI_GuildDaily_GuildLiveness"), PlayerInfomation.Instance.Clan.DailyLiveness + "/" + PlayerInfomation.Instance.GuildLivenessMax);
		m_PlayerLiveness.text = string.Format(StringLoc.Loc("UI_GuildDaily_PlayerLiveness"), PlayerInfomation.Instance.Clan.SelfDailyLiveness);
	}
	
	private void IsOpenGuildBoss(bool _Flag)
	{
		for(int i=0;i<m_LivenessInfoItemList.Count;i++)
		{
			m_LivenessInfoItemList[i].UpdateGuildBossStaet(_Flag);
		}
	}
	
	private void RequestGuildBossInfo()
	{
		PanelManagerCtrl.ShowWait();
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetGuildBoss());
	}
	
	private void BackDelegate(GameObject _Obj)
    {
        IBackBtnDelegate();
    }
	
	private void IBackBtnDelegate()
	{
		// Without a clan, the gift home closes and the empty-guild panel opens; otherwise back
		// returns to the guild home panel.
		if(PlayerInfomation.Instance.Clan == null)
		{
			MenuObject.Instance.On_CloseGiftHome();
			PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel");
		}
		else
		{
			PanelManagerCtrl.BringIn("GuildHome_Panel");
		}
	}
	
	private void RequestStatus()
	{
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDailyStatus_request());
		PanelManagerCtrl.ShowWait();
	}
	
	public void On_BuyItemSuccAck(SBuyItemInfo info , VecItemInfoSimple cardVec)
	{
		// New cards are saved first. Then the item vector is copied into an itemID-to-count map
		// for the reward dialog.
		PlayerInfoDataTool.SaveNewCard();
        mapIntInt cardList = new mapIntInt();
        for (int i = 0; i < cardVec.Count; i++)
        {
            itemInfoSimple itemInfo = (itemInfoSimple)cardVec[i];
            cardList.Add(itemInfo.itemID, itemInfo.Count);
        }
		PanelManagerCtrl.ShowDialog("GuildSummonReward_Dlg");
		PanelManagerCtrl.GetDialogComponent<Panel_GuildSummonReward>("GuildSummonReward_Dlg").Set(cardList);
	}
	
	public void onRequestShopBoxData(mapIntInt _mapIntIntData)
	{
        PanelManagerCtrl.ShowDialog("GuildSummonReward_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_GuildSummonReward>("GuildSummonReward_Dlg").Set(_mapIntIntData);
		// After the reward dialog, a status request is sent. The items refresh when
		// on_GuildDailyStatus_rsponse arrives, and that reply also hides the wait indicator.
		RequestStatus();
	}
	
	private void On_GetGuildBossResult(SBossInfo bossInfo , SPlayerBossInfo playerBossInfo)
	{
		PanelManagerCtrl.HideWait();	
		// This is the reply to Init's own request. A boss id of 0 marks every item as boss not
		// open, and the look switch is reset without showing anything.
		if(InitGuildBossFlag == false)
		{
			InitGuildBossFlag = true;
			if(bossInfo.bossID == 0)
			{
				IsOpenGuildBoss(false);	
			}
			GuildBossLookFlag = false;
			
			return;
		}
		
		// Look mode. An existing boss opens the boss info panel with boss and player data. With no
		// boss, members with MyJob of 1 or less get the open-limit popup, and everyone else,
		// including players without a clan, gets the not-found popup.
		if(GuildBossLookFlag == true)
		{
			if(bossInfo.bossID != 0)
			{
				PanelManagerCtrl.BringIn("GuildBossInfo_Panel");
				PanelManagerCtrl.GetPanelComponent<Panel_GuildBossInfo>("GuildBossInfo_Panel").Set(bossInfo);
				PanelManagerCtrl.GetPanelComponent<Panel_GuildBossInfo>("GuildBossInfo_Panel").InitPlayerBossInfo(playerBossInfo);
				
			}
			else if(PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MyJob <= 1)
			{
				PanelManagerCtrl.ShowPopup(StringLoc.Loc("tGuildBossLimitOpen"),null);
			}
			else
			{
				PanelManagerCtrl.ShowPopup(StringLoc.Loc("eGuildBoss__BossNotFound"),null);
			}
			GuildBossLookFlag = false;
			return;
		}
		
		// Normal mode. With no boss, MyJob 1 or less gets the popup and MyJob 2 or more opens boss
		// selection with money 0. With no clan and no boss, nothing is shown. An existing boss
		// opens its info panel.
		GuildBossLookFlag = false;
		if(bossInfo.bossID == 0 && PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MyJob <= 1)
		{
			PanelManagerCtrl.ShowPopup(StringLoc.Loc("tGuildBossLimitOpen"),null);
		}
		else if(bossInfo.bossID == 0 && PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MyJob >= 2)
		{
			PanelManagerCtrl.ShowDialog("SelectBoss_Dlg");
			PanelManagerCtrl.GetDialogComponent<Panel_SelectBoss>("SelectBoss_Dlg").UpdateMoney(0);
		}
		else if(bossInfo.bossID != 0)
		{
			PanelManagerCtrl.BringIn("GuildBossInfo_Panel");
		
			PanelManagerCtrl.GetPanelComponent<Panel_GuildBossInfo>("GuildBossInfo_Panel").Set(bossInfo);
			PanelManagerCtrl.GetPanelComponent<Panel_GuildBossInfo>("GuildBossInfo_Panel").InitPlayerBossInfo(playerBossInfo);
		}
	}
	
	private void onGetGuildExpedition()
	{
		PanelManagerCtrl.HideWait();
		
		// The expedition panel's star value comes from the selected event's PropID. It is stored
		// before the null check, so it is set even when no panel opens.
		GuildDailyEventData DailyEventData = DataManager.Instance.GuildDailyEventData[GuildEventIndex];
		
		Panel_GuildExpedition.sStar = DailyEventData.PropID ;
	
		if(PlayerInfomation.Instance.guildExpeditionMap == null)
		{
			return;
		}
		
		PanelManagerCtrl.BringIn("GuildExpedition_Panel");
	}
	
	private void CreateGuildExpeditionDelegate(PopupEndResult _Result)
	{
        if (_Result == PopupEndResult.OK)
        {
			PanelManagerCtrl.ShowWait();
			sGuildDailyEventIndex.Set(GuildEventIndex);
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CreateGuildExpeditionReq(Panel_GuildExpedition.sStar ,sGuildDailyEventIndex));	
        }
	}
	
	private void onCreateGuildExpedition()
	{
		Debug.LogError("PlayerInfomation.Instance.guildExpeditionMap:" + PlayerInfomation.Instance.guildExpeditionMap.Count);
		
		// The expedition panel opens only when the map holds at least one entry.
		if(PlayerInfomation.Instance.guildExpeditionMap.Count > 0)
		{
			PanelManagerCtrl.BringIn("GuildExpedition_Panel");
		}
	}
	
	private void onGuildDailyLiveness_update(long _Guild , long _MySelf)
	{
		InitLivenessInfo();
		// After the totals change, each item reloads its icon.
		for (int i = 0; i < m_LivenessInfoItemList.Count; i++)
        {
            m_LivenessInfoItemList[i].InitICon();
        }
	}
	
	private void On_UpdateLiveness()
	{
		for(int i=0;i<m_LivenessInfoItemList.Count;i++)
		{
			m_LivenessInfoItemList[i].UpdateState();
		}
	}
	
	private void on_GuildDailyStatus_rsponse()
	{
		
		for(int i=0;i<m_LivenessInfoItemList.Count;i++)
		{
			m_LivenessInfoItemList[i].UpdateState();
		}
		PanelManagerCtrl.HideWait();
	}
	
	public void Hide(float delay)
    {
        // Hiding moves the panel 9000 units up. A delay of exactly 0 hides it at once; any other
        // value waits that many seconds in a coroutine.
        if (delay == 0f)
        {
            transform.localPosition = new Vector3(0, 9000, 0);

            m_IsHide = true;
        }
        else
        {
            StartCoroutine(HideCoroutine(delay));
        }
    }

    System.Collections.IEnumerator HideCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = new Vector3(0, 9000, 0);

        m_IsHide = true;
    }
	
    public void Show(float delay)
    {
        // Show always goes through the coroutine, so even with zero delay the panel returns to the
        // origin only after a yield.
        StartCoroutine(ShowCoroutine(delay));
    }

    System.Collections.IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = new Vector3(0, 0, 0);

        m_IsHide = false;
    }
}
