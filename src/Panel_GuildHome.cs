/*
 * Main guild screen: it fills its labels from the server's guild data and sends each button to a
 * sub-panel, dialog or request. Start reads the clan name, so the player must already be in a
 * clan. Start also subscribes to the clan events and sends the guild data request, and OnDestroy
 * removes each of those subscriptions. Responses arrive through the On_ handlers, most of which
 * look up the ClanData row for the current clan level to show member capacity and the liveness
 * needed. The player's job value decides which leader buttons are visible.
 */
using UnityEngine;

public class Panel_GuildHome : MonoBehaviour
{
	[SerializeField]
	private XUIButton m_ShopBtn;
	[SerializeField]
	private XUIButton m_GuildLevenessBtn;
	[SerializeField]
	private NGUILabel m_NameText;
	[SerializeField]
	private NGUILabel m_MemberNumText;
	[SerializeField]
	private NGUILabel m_LevelText;
	[SerializeField]
	private NGUILabel m_LivenessText;
	[SerializeField]
	private NGUILabel m_IntroText;
	[SerializeField]
	private NGUILabel m_GuildId;
	[SerializeField]
	private XUIButton m_DonateBtn;
	[SerializeField]
	private XUIButton m_BackBtn;
	[SerializeField]
	private GuildBadgeItem m_GuildBadgeItem;
	[SerializeField]
	private XUIButton m_HistoryBtn;
	[SerializeField]
	private XUIButton m_BattlesBtn;
	[SerializeField]
	private XUIButton m_ApplyBtn;
	[SerializeField]
	private XUIButton m_MemberBtn;
	[SerializeField]
	private XUIButton m_AuctionBtn;
	[SerializeField]
	private XUIButton m_FurnanceBtn;
	[SerializeField]
	private XUIButton m_LevelUpBtn;
	[SerializeField]
	private XUIButton m_IntroModifyBtn;
	[SerializeField]
	private XUIButton m_LeaderBoardBtn;
	[SerializeField]
	private XUIButton m_DetialBtn;
	[SerializeField]
	private GuildlivenessItem01 mGuildlivenessItem01;
	[SerializeField]
	private XUIButton m_EmployBtn;
	
	[SerializeField]
	private XUIButton m_ExitBtn;
	
	[SerializeField]
	private XUIButton m_DismissBtn;
	
	void Start()
	{
		InputManager.Instance.Register(IBackDelegate);
		
		// Hides the shared bottom bar, which the empty-guild panel shows.
		Panel_Top.Instance.ShowBottom(false);
		
		m_NameText.text = PlayerInfomation.Instance.Clan.ClanName;
		
		// Placeholders until On_ClanInfoUpdate fills the labels from the guild data response.
		m_MemberNumText.text = string.Format("{0}/{1}", 0, 0);
		m_LevelText.text = string.Empty;
		m_IntroText.text = string.Empty;
		m_LivenessText.text = string.Empty;

		m_IntroModifyBtn.AddClickDelegate(MakeClanIntroDelegate);
		// Both the liveness and detail buttons request the daily status; its response handler
		// opens the liveness detail panel.
		m_GuildLevenessBtn.AddClickDelegate(DetilaDelegate);
		m_LevelUpBtn.AddClickDelegate(levelUpDelegate);
		m_DonateBtn.AddClickDelegate(DonateDelegate);
		m_FurnanceBtn.AddClickDelegate(FurnanceBtnDelegate);
		m_BattlesBtn.AddClickDelegate(BattlesBtnDelegate);
		m_ApplyBtn.AddClickDelegate(ApplicientBtnDelegate);
		m_AuctionBtn.AddClickDelegate(AuctionBtnDelegate);
		m_MemberBtn.AddClickDelegate(MemberBtnDelegate);
		m_HistoryBtn.AddClickDelegate(HistoryBtnDelegate);
		m_BackBtn.AddClickDelegate(BackBtnDelegate);
		m_LeaderBoardBtn.AddClickDelegate(LeaderBoardBtnDelegate);
		m_DetialBtn.AddClickDelegate(DetilaDelegate);
		m_EmployBtn.AddClickDelegate(EmployDelegate);
		m_DismissBtn.AddClickDelegate(DismissDelegate);
		m_ShopBtn.AddClickDelegate(ShopDelegate);
		m_ExitBtn.AddClickDelegate(ExitDelegate);
		// The two level-up events share one handler, as do the new-member and removed-member
		// events.
		MenuObject.Instance.onClanUpdate += On_ClanInfoUpdate;
		MenuObject.Instance.onClanLevelUp += On_ClanLevelUp;
		MenuObject.Instance.onClanDonateLevelUp += On_ClanLevelUp;
		MenuObject.Instance.onClanDesUpdate += On_ClanDesUpdate;
		MenuObject.Instance.onClanUpdateMemberJob += On_ClanJobUpdate;
		MenuObject.Instance.onClanNewMember += On_MemberUpdate;
		MenuObject.Instance.onClanRemoveMember += On_MemberUpdate;
		MenuObject.Instance.onClanQuit += On_ClanQuit;
		MenuObject.Instance.on_GuildDailyStatus_rsponse += on_GuildDailyStatus_rsponse;
		
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDataRequest());
		PanelManagerCtrl.ShowWait();
		
	}

	void OnDestroy()
	{
		InputManager.Instance.UnRegister(IBackDelegate);
		MenuObject.Instance.onClanUpdate -= On_ClanInfoUpdate;
		MenuObject.Instance.onClanLevelUp -= On_ClanLevelUp;
		MenuObject.Instance.onClanDonateLevelUp -= On_ClanLevelUp;
		MenuObject.Instance.onClanDesUpdate -= On_ClanDesUpdate;
		MenuObject.Instance.onClanUpdateMemberJob -= On_ClanJobUpdate;
		MenuObject.Instance.onClanNewMember -= On_MemberUpdate;
		MenuObject.Instance.onClanRemoveMember -= On_MemberUpdate;
		MenuObject.Instance.onClanQuit -= On_ClanQuit;
		MenuObject.Instance.on_GuildDailyStatus_rsponse -= on_GuildDailyStatus_rsponse;
	}
	void LeaderBoardBtnDelegate(GameObject tObj)
	{
		PanelManagerCtrl.BringIn("GuildMemberLeaderBoard_Panel", SwitchType.None);
	}
	void BackBtnDelegate(GameObject obj)
	{
		IBackDelegate();
	}
	void DetilaDelegate(GameObject _Obj)
	{
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDailyStatus_request());
		PanelManagerCtrl.ShowWait();
	}
	void DismissDelegate(GameObject obj)
	{
		PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cClanDismiss"), onDismissConfirm);
	}
    //増加跳转商店
    void ShopDelegate(GameObject obj)
    {
        // Opens the guild shop and moves this panel off-screen. OnBck is hooked to the shop's back
        // event; it moves the panel back and hides the bottom bar again.
        PanelManagerCtrl.ShowDialog("ShopHome_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").Set(ShopHomeType.ShopHOmeType_Guild);
        PanelManagerCtrl.GetPanelComponent<Panel_GuildHome>("GuildHome_Panel").ShowPanel(false);
        PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").onBackPanel += OnBck;
    }
    void OnBck()
    {
        PanelManagerCtrl.GetPanelComponent<Panel_GuildHome>("GuildHome_Panel").ShowPanel(true);
        Panel_Top.Instance.ShowBottom(false);
    }
	void onDismissConfirm(PopupEndResult res)
	{
		if(res == PopupEndResult.OK)
		{
			// Only an OK result sends the terminate request; any other result does nothing.
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildTerminate());
			PanelManagerCtrl.ShowWait();
		}
	}
	void ExitDelegate(GameObject obj)
	{
		PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cClanExit"), onExitConfirm);
	}
	void onExitConfirm(PopupEndResult res)
	{
		if(res == PopupEndResult.OK)
		{
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildExit());
			PanelManagerCtrl.ShowWait();
		}
	}
	
	void IBackDelegate()
	{
		PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
	}
	
	void HistoryBtnDelegate(GameObject obj)
	{
		PanelManagerCtrl.BringIn("GuildHistory_Panel", SwitchType.None);
	}
	
	void BattlesBtnDelegate(GameObject obj)
	{
		PanelManagerCtrl.BringIn("GuildActivity_Panel", SwitchType.None);
	}
	
	void ApplicientBtnDelegate(GameObject obj)
	{
		PanelManagerCtrl.BringIn("GuildApplicant_Panel", SwitchType.None);
	}
	
	void AuctionBtnDelegate(GameObject obj)
	{
		PanelManagerCtrl.BringIn("GuildMarket_Panel", SwitchType.None);
	}
	
	void MemberBtnDelegate(GameObject obj)
	{
		PanelManagerCtrl.BringIn("GuildMember_Panel", SwitchType.None);
	}
	
	void FurnanceBtnDelegate(GameObject obj)
	{
		// Sends the furnace request and switches to the furnace panel at once, without waiting
		// here for the response.
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.getFurnanceRelateInfo());
		PanelManagerCtrl.ShowWait();
		PanelManagerCtrl.BringIn("SmeltingFurnace_Panel", SwitchType.None);
	}
	
	void MakeClanIntroDelegate(GameObject obj)
	{
		PanelManagerCtrl.ShowDialog("GuildIntro_Dlg");
	}
	
	void EmployDelegate(GameObject _Obj)
	{
		PanelManagerCtrl.BringIn("HomeEmployCard_Panel", SwitchType.None);
	}
	
	void GuildLivenessDelegate(GameObject obj)
	{
	}
	void On_MemberUpdate(GuildMemberInfo info)
	{
		ClanData cd = null;
		// Takes the first ClanData row whose level matches the clan's and uses its capacity in the
		// count/capacity text, e.g. 18 members and capacity 30 show 18/30.
		foreach(var kv in DataManager.Instance.ClanData)
		{
			if(kv.Value.Level == PlayerInfomation.Instance.Clan.Level)
			{
				cd = kv.Value;
				break;
			}
		}
		
		m_MemberNumText.text = string.Format("{0}/{1}", PlayerInfomation.Instance.Clan.MemberList.Count, cd.Member);
	}
	
	void levelUpDelegate(GameObject obj)
	{
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildLeaveUp());
		PanelManagerCtrl.ShowWait();
	}
	
	void DonateDelegate(GameObject obj)
	{
		PanelManagerCtrl.ShowDialog("GuildDonate_Dlg");
	}
	
	void On_ClanInfoUpdate(GuildProperty info, vectorGuildMemberInfos MemberDataInfos)
	{
		PanelManagerCtrl.HideWait();
        // A guild data response that arrives after the player has left the clan goes to the
        // empty-guild panel instead of filling the labels.
        if (PlayerInfomation.Instance.Clan == null)
        {
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.Move);
            return;
        }
		m_GuildBadgeItem.Set(info.GuildBadge);
		m_GuildId.text = info.GuildId.ToString();
		m_NameText.text = info.GuildName;
		
		
		ClanData cd = null;
		foreach(var kv in DataManager.Instance.ClanData)
		{
			// The row is chosen by the stored clan level, not by info.GuildLevel from this
			// message.
			if(kv.Value.Level == PlayerInfomation.Instance.Clan.Level)
			{
				cd = kv.Value;
				break;
			}
		}
		// Here the member count comes from the response's member list, while the other handlers
		// use the stored MemberList.
		m_MemberNumText.text = string.Format("{0}/{1}", MemberDataInfos.Count, cd.Member);
		m_LevelText.text = info.GuildLevel.ToString();
		if(info.GuildDescription == string.Empty)
		{
			m_IntroText.text =string.Format(StringLoc.Loc("tClanDefaultIntro"));
		}
		else
		{
			m_IntroText.text = info.GuildDescription;
		}
		// A NeedExp of -1 shows the liveness alone. Otherwise it shows liveness/needed, wrapped in
		// a colour tag once the requirement is met: 1200 against 1000 is coloured, while 800 shows
		// a plain 800/1000.
		if(cd.NeedExp != -1)
		{
			if( (long)info.GuildLiveness >= cd.NeedExp)
			{
				m_LivenessText.text = string.Format("[0E4300]{0}[-]/{1}", info.GuildLiveness, cd.NeedExp);
			}
			else
			{
				m_LivenessText.text = string.Format("{0}/{1}", info.GuildLiveness, cd.NeedExp);
			}
		}
		else
		{
			m_LivenessText.text = info.GuildLiveness.ToString();
		}
		m_LivenessText.FitLabel();
		
		// Applies the job-based button rules again after every data refresh.
		On_ClanJobUpdate();
		mGuildlivenessItem01.Init();
	}
	
	void On_ClanJobUpdate()
	{
		// Job 3, which the history panel shows with the tLeader string, gets the level-up and
		// dismiss buttons and loses exit. Jobs 0 and 1 cannot edit the intro.
		if(PlayerInfomation.Instance.Clan.MyJob == 3)
		{
			m_LevelUpBtn.gameObject.SetActive(true);
		}
		else
		{
			m_LevelUpBtn.gameObject.SetActive(false);
		}
		if(PlayerInfomation.Instance.Clan.MyJob == 0 || PlayerInfomation.Instance.Clan.MyJob == 1)
		{
			m_IntroModifyBtn.isEnabled = false;
		}
		else
		{
			m_IntroModifyBtn.isEnabled = true;	
		}
		if(PlayerInfomation.Instance.Clan.MyJob == 3)
		{
			m_ExitBtn.gameObject.SetActive(false);
			m_DismissBtn.gameObject.SetActive(true);
		}
		else
		{
			m_DismissBtn.gameObject.SetActive(false);
			m_ExitBtn.gameObject.SetActive(true);
		}
	}
	void On_ClanLevelUp()
	{
		// Rebuilds level, liveness and capacity from the stored clan data, because the level-up
		// events pass no arguments.
		m_LevelText.text = PlayerInfomation.Instance.Clan.Level.ToString();
		
		ClanData cd = null;
		foreach(var kv in DataManager.Instance.ClanData)
		{
			if(kv.Value.Level == PlayerInfomation.Instance.Clan.Level)
			{
				cd = kv.Value;
				break;
			}
		}
		if(cd.NeedExp != -1)
		{
			if((long)PlayerInfomation.Instance.Clan.Liveness >= cd.NeedExp)
			{
				m_LivenessText.text = string.Format("[0E4300]{0}[-]/{1}", PlayerInfomation.Instance.Clan.Liveness, cd.NeedExp);
			}
			else
			{
				m_LivenessText.text = string.Format("{0}/{1}", PlayerInfomation.Instance.Clan.Liveness, cd.NeedExp);
			}
		}
		else
		{
			m_LivenessText.text = PlayerInfomation.Instance.Clan.Liveness.ToString();
		}
		m_MemberNumText.text = string.Format("{0}/{1}", PlayerInfomation.Instance.Clan.MemberList.Count, cd.Member);
	}
	void On_ClanDesUpdate(string Desc)
	{
		// An empty description falls back to the default intro text.
		if(Desc == string.Empty)
		{
			m_IntroText.text =string.Format(StringLoc.Loc("tClanDefaultIntro"));
		}
		else
		{
			m_IntroText.text = string.Format("{0}", Desc);
		}
	}
    void On_ClanQuit()
    {
        PanelManagerCtrl.HideWait();
        if (PlayerInfomation.Instance.Clan == null)
        {
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
            return;
        }
    }
	
	void on_GuildDailyStatus_rsponse()
	{
		PanelManagerCtrl.HideWait();
		PanelManagerCtrl.BringIn("GuildLivenessDetailInfo_Panel", SwitchType.None);
	}
	public void ShowPanel(bool flag)
	{
		if(flag==false)
		{
			// Hides by moving the panel far below the view rather than deactivating it, so the
			// object and its event subscriptions stay alive while the shop is open.
			this.transform.localPosition = new Vector3(0, -6000, 0);
		}
		else
		{
			this.transform.localPosition = new Vector3(0, 0, 0);
		}
	}
}
