/*
 * Shows one guild boss: its level, name, icon, remaining HP, countdown, rewards, inspire count and
 * price, a leaderboard, and the player's remaining attacks. Outside code calls Set with the boss
 * and InitPlayerBossInfo with the player's state. Later changes arrive through MenuObject events
 * that rerun the same Init methods, and Update redraws the countdown every frame. Engaging either
 * opens the team dialog and sends a KillBoss request built from the chosen cards, or, when no
 * attacks remain, offers a paid reset. Inspiring asks for confirmation, then sends an inspire
 * request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Panel_GuildBossInfo : MonoBehaviour
{

	public static SBossInfo GuildBossInfo = null;

	[SerializeField]
	private NGUITexture m_Icon;
	[SerializeField]
	private NGUILabel m_BossLevel;
	[SerializeField]
	private NGUILabel m_BossName;
	[SerializeField]
	private NGUILabel m_RemainHp;
	[SerializeField]
	private NGUISlider m_RemainHpBar;
	[SerializeField]
	private NGUILabel m_RemainTime;
	/// <summary>
	/// Entries 0 to 2 show the top three of the board and entry 3 shows the local player, so
	/// onLeaderBoard needs at least four entries; InitLeaderboardItem empties each one at start.
	/// </summary>
	[SerializeField]
	private List<LeaderboardItem> m_LeaderboardItems;
	[SerializeField]
	private XUIButton m_CloseButton;
	[SerializeField]
	private XUIButton m_EngageBtn1;
	[SerializeField]
	private XUIButton m_GuWuBtn;
	[SerializeField]
	private XUIButton m_DetailBtn;
	[SerializeField]
	private NGUILabel m_ATKSub;

	[SerializeField]
	private XUIButton m_AddBossAttackBnt;
	[SerializeField]
	private NGUILabel m_BossAttackNum;
	[SerializeField]
	private NGUILabel m_GuWuNum;


	[SerializeField]
	private List<BagShowItem> m_RewardList;

	/// <summary>
	/// Assigned by InitInfo and null until Set or a boss update arrives, which is why InitLeftTime
	/// checks it.
	/// </summary>
	private SBossInfo m_BossInfo;
	private SPlayerBossInfo m_PlayerBossInfo;

	/// <summary>
	/// Assigned only here, so each KillBoss request sent by this panel carries the Confirm attack
	/// type.
	/// </summary>
	EBossAttackType m_eBossAttackType = EBossAttackType.eBossAttackType_Confirm;
	private void Start()
	{
		PlayerInfomation.Instance.BossEndBackPanelName = "GuildLivenessDetailInfo_Panel";

		MenuObject.Instance.onGetBossLeaderboard += onLeaderBoard;
		MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
		MenuObject.Instance.onUpdateBossInfo += onUpdateBossInfo;
		MenuObject.Instance.onUpdatePlayerBossInfo += onUpdatePlayerBossInfo;

		InputManager.Instance.Register(IClickDelegate);
		Panel_Top.Instance.ShowBottom(false);

		// Init ends with InitGuWuInfoCost, which reads m_BossInfo, so Set has to run before Start.
		Init();
	}

	private void OnDestroy()
	{
		// MenuObject.Instance keeps these delegates, so without removing them its events would
		// still call into this destroyed panel.
		MenuObject.Instance.onGetBossLeaderboard -= onLeaderBoard;
		MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
		MenuObject.Instance.onUpdateBossInfo -= onUpdateBossInfo;
		MenuObject.Instance.onUpdatePlayerBossInfo -= onUpdatePlayerBossInfo;

		InputManager.Instance.UnRegister(IClickDelegate);
	}

	private void Update()
	{
		InitLeftTime();
	}

	#region Init
	void Init()
	{
		InitBtnDelegate();
		InitLeaderboardItem();
		InitGuWuInfoCost();
	}
	private void InitBtnDelegate()
	{
		m_CloseButton.AddClickDelegate(ClickCloseDelegate);
		m_EngageBtn1.AddClickDelegate(EngageDelegate);
		m_GuWuBtn.AddClickDelegate(GuWuDelegate);
		m_DetailBtn.AddClickDelegate(DetailLeaderBoardDelegate);
		m_AddBossAttackBnt.AddClickDelegate(AddBossAttackDelegate);
	}
	private void InitLeaderboardItem()
	{
		foreach (LeaderboardItem item in m_LeaderboardItems)
		{
			item.MakeEmpty();
		}
	}

    void InitGuWuInfoCost()
    {
        // The price grows linearly with inspirations: after 3 it is GuildBossGuWuMoney plus three
        // times GuildBossGuWuMoneyADD. GuWuDelegate uses the same formula in its confirm text.
        m_GuWuNum.text = string.Format(StringLoc.Loc("UI_GuildBossGuWu")
                                       , GameEnum.GuildBossGuWuMoney + m_BossInfo.totalInspireNum * GameEnum.GuildBossGuWuMoneyADD);
    }
    #endregion

    #region Set Info

    private void InitInfo(SBossInfo bossInfo)
	{
		// Both Set and onUpdateBossInfo go through here; rewards and the leaderboard are not
		// refreshed on updates.
		m_BossInfo = bossInfo;	

		InitBossInfo();
		InitGuWuInfo();
        InitGuWuInfoCost();
    }
	private void InitBossInfo()
	{
		// An unknown boss ID leaves every label as it was. The monster's CardID must exist in
		// CardData, which is indexed without a check.
		if (!DataManager.Instance.MonsterData.ContainsKey(m_BossInfo.bossID))
		{
			return;
		}
		MonsterData mData = DataManager.Instance.MonsterData[m_BossInfo.bossID];		
		CardData cData = DataManager.Instance.CardData[mData.CardID];

		// At 150 of 1000 HP the rate is 0.15, under 0.2, so the numbers turn red; at 200 of 1000
		// (0.2) they use the other color.
		float remainHpRate = (float)m_BossInfo.leftHP / (float)m_BossInfo.totalHP;

		if (remainHpRate < 0.2f)
		{
			m_RemainHp.text = string.Format("[ff0000]{0:#,#}[-]/{1:#,#}", m_BossInfo.leftHP, m_BossInfo.totalHP);
		}
		else
		{
			m_RemainHp.text = string.Format("[ffcc33]{0:#,#}[-]/{1:#,#}", m_BossInfo.leftHP, m_BossInfo.totalHP);
        }
		m_RemainHpBar.sliderValue = (float)m_BossInfo.leftHP / (float)m_BossInfo.totalHP;

		ResourceManager.LoadTexture(m_Icon, GameEnum.GetSmallIcon(mData.CardID));

		int nLevel = mData.Level;

		m_BossName.text = string.Format("{0}", cData.Name);
		if (m_BossInfo.bossType.Get() == EBossType.eBossType_Guild)
		{
			m_BossName.text = string.Format("{0}", cData.Name);
		}

		m_BossLevel.text = string.Format(StringLoc.Loc("tLv"), nLevel.ToString());		
	}

	private void InitLeftTime()
	{
		if (m_BossInfo == null) {
			return;
		}
		TimeSpan leftTime = SyncTime.GetLeftTime(m_BossInfo.endTime);

		// Once the end time has passed, the text shows zero hours, minutes and seconds instead of
		// a negative span.
		if (leftTime.TotalSeconds < 0)
		{
			m_RemainTime.text = string.Format(StringLoc.Loc("fRemainTimeBoss"), 0, 0, 0);			
		}
		else
		{
			m_RemainTime.text = string.Format(StringLoc.Loc("fRemainTimeBoss"), leftTime.Hours, leftTime.Minutes, leftTime.Seconds);			
		}
	}

	void InitBossAttack()
	{
		m_BossAttackNum.text = string.Format(StringLoc.Loc("tResiduedegreeInfo"), m_PlayerBossInfo.leftAttackNum, GameEnum.GuildBossAttackNumMax);

		// The add-attacks button appears only when no attacks remain, which is also when
		// EngageDelegate asks for a reset.
		if(m_PlayerBossInfo.leftAttackNum <= 0)
		{
			m_AddBossAttackBnt.gameObject.SetActive(true);
		}
		else
		{
			m_AddBossAttackBnt.gameObject.SetActive(false);
		}
	}

	void InitGuWuInfo()
	{
		m_ATKSub.text = string.Format(StringLoc.Loc("UI_GuildATKSub"), m_BossInfo.totalInspireNum.ToString());
	}


	#endregion

	/// <summary>
	/// Collects the reward rows whose BossID matches the boss, in dictionary order, and lays them
	/// out in the slots. With 2 rewards and 4 slots, slots 0 and 1 are filled and slots 2 and 3 are
	/// hidden; rewards past the last slot are not shown.
	/// </summary>
	void InitGuildReward()
	{
		Dictionary<int, RaidGuildBossRewardData> guildBossRewardDic = DataManager.Instance.RaidGuildBossRewardData;

		List<RaidGuildBossRewardData> bossRewardList = new List<RaidGuildBossRewardData>();
		foreach (KeyValuePair<int, RaidGuildBossRewardData> item in guildBossRewardDic)
		{
			RaidGuildBossRewardData rewardData = item.Value;

			if (rewardData.BossID == m_BossInfo.bossID)
			{
				bossRewardList.Add(rewardData);
			}
		}

		for (int i = 0; i < m_RewardList.Count; i++)
		{
			if (i < bossRewardList.Count)
			{
				m_RewardList[i].gameObject.SetActive(true);
				m_RewardList[i].Set(bossRewardList[i].ItemId, bossRewardList[i].ItemCount);
			}
			else
			{
				m_RewardList[i].gameObject.SetActive(false);
			}
		}
	}

	#region Popup

	/// <summary>
	/// Prices the next attack reset from ConversionNumChangeData rows of type
	/// AddResetBossAttackCount, keyed by reset number, and shows a confirm whose Yes sends the
	/// reset through AddBossNum.
	/// </summary>
	void OnResetBossAttack()
	{
		Debug.LogError(m_PlayerBossInfo.leftAttackNum + ":" + m_PlayerBossInfo.resetNum + ":");
		Dictionary<int, ConversionNumChangeData> needGoldDic = DataManager.Instance.ConversionNumChangeData;

		Dictionary<int, int> numGoldDic = new Dictionary<int, int>();

		int tMaxNeedGold = 0;
		foreach (KeyValuePair<int, ConversionNumChangeData> item in needGoldDic)
		{
			ConversionNumChangeData data = item.Value;


			if (data.Type == GameEnum.AddResetBossAttackCount)
			{
				// Each matching row's Num must be unique, because Dictionary.Add throws on a
				// repeated key.
				numGoldDic.Add(data.Num, data.NeedGold);
				if (data.NeedGold >= tMaxNeedGold)
				{
					tMaxNeedGold = data.NeedGold;
				}
			}


		}
		// The price comes from the row for resetNum + 1, so after 2 resets the row with Num 3 is
		// used. A reset count beyond the table falls back to the highest NeedGold seen.
		if (m_PlayerBossInfo != null)
		{
			if (numGoldDic.ContainsKey(m_PlayerBossInfo.resetNum + 1))
			{
				tMaxNeedGold = numGoldDic[m_PlayerBossInfo.resetNum + 1];
			}
		}

		PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_GuildBossAttackReset_Tips"), tMaxNeedGold), AddBossNum);
		

	}

	/// <summary>
	/// Opens the team dialog with a new DeckInfo and hands the chosen deck to OnSelectCardToBattle.
	/// </summary>
	void StartGameDelegate(GameObject obj)
	{
		PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
		Panel_TeamCardSet panel = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");

		DeckInfo info = new DeckInfo();

		panel.Set(info);

		panel.onButtondelegate += OnSelectCardToBattle;
	}


	void OnSelectCardToBattle(DeckInfo pDeckInfo)
	{
		//Check Team
		vectorPvPAttackCard attackCardVec = new vectorPvPAttackCard();

		// Empty slots are skipped, so the sent list is packed: cards in slots 0 and 2 become two
		// entries.
		for (int i = 0; i < GameEnum.TeamMaxNum; i++)
		{
			if (pDeckInfo.GetCard(i) != null)
			{
				SPvPAttackCard sTeamCard = new SPvPAttackCard();
				sTeamCard.bagID = (byte)GameEnum.BAG_CARD;

				sTeamCard.slot = (uint)pDeckInfo.GetCard(i).bagSlot;

				attackCardVec.Add(sTeamCard);
			}
		}

		PlayerInfomation.Instance.MapID = 0;

		SMemberCard sMemberCard = new SMemberCard();
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.KillBoss(m_BossInfo.dbID, sMemberCard, m_eBossAttackType, attackCardVec));
		//Request
		PanelManagerCtrl.ShowWait();
	}
	void OnPopupGuWu(PopupEndResult result)
	{
		if (result == PopupEndResult.Yes)
		{
			PanelManagerCtrl.HideWait();
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.InspireGuildBossReq(m_BossInfo.dbID));
		}
	}

	/// <summary>
	/// Asks the server for the guild-type leaderboard of the current boss, identified by its dbID.
	/// </summary>
	void OnGetGuildBossLeaderboard(SBossInfo info)
	{
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
			ProtocolGame_SendRequest.RequestBossLeaderboard(
				ELeaderboardType.eLeaderboardType_Guild, m_BossInfo.dbID, 1, 3));
	}

	void AddBossNum(PopupEndResult Result)
	{
		if (Result == PopupEndResult.Yes)
		{
			PanelManagerCtrl.ShowWait();

			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ResetGuildBossAttackCount(m_BossInfo.dbID));
		}
	}

	#endregion //Popup

	#region Button Delegate

	void ClickCloseDelegate(GameObject obj)
	{
		IClickDelegate();
	}

	/// <summary>
	/// Registered with InputManager in Start and also called by the close button, so both lead to
	/// GuildLivenessDetailInfo_Panel.
	/// </summary>
	void IClickDelegate()
	{

		PanelManagerCtrl.BringIn("GuildLivenessDetailInfo_Panel");
	}

	void AddBossAttackDelegate(GameObject tObj)
	{
		OnResetBossAttack();	
	}
	void DetailLeaderBoardDelegate(GameObject tObj)
	{
		PanelManagerCtrl.ShowDialog("BossRank_Dlg");
		PanelManagerCtrl.GetDialogComponent<Panel_BossRank>("BossRank_Dlg").Set(m_BossInfo);
	}

	void EngageDelegate(GameObject fObject)
	{
		// With no attacks left, engaging turns into the paid reset offer instead of a fight.
		if (m_PlayerBossInfo.leftAttackNum <= 0)
		{
			OnResetBossAttack();
		}
		else
		{
			StartGameDelegate(fObject);
		}
	}

	void GuWuDelegate(GameObject fObject)
	{
        // Inspiring stops at 100; from then on only the limit popup is shown.
        if ( m_BossInfo.totalInspireNum >= 100)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("GuildBossInspireMax"));
            return;
        }

		PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_GuildBossWuguTips"), GameEnum.GuildBossGuWuMoney + m_BossInfo.totalInspireNum * GameEnum.GuildBossGuWuMoneyADD), OnPopupGuWu);
    }


	#endregion

	#region GetServerProtocol
	///////////////////////////////////////////////////////////////////////
	/// 방송 함수 들어 왔을 때
	///////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Sets the information. (받아온 정보 셋팅 해주기)
	/// </summary>
	/// <param name="bossInfo">Boss info.</param>
	public void Set(SBossInfo bossInfo)
	{
		// InitInfo must come first, because InitGuildReward and the leaderboard request read
		// m_BossInfo.
		InitInfo(bossInfo);

		InitGuildReward();

		OnGetGuildBossLeaderboard(bossInfo);
	}

	public void InitPlayerBossInfo(SPlayerBossInfo playerBossInfo)
	{
		m_PlayerBossInfo = playerBossInfo;
		InitBossAttack();
	}

	void GoToEnergyAdd_Dlg(PopupEndResult res)
	{
		if (res == PopupEndResult.Yes)
		{
			PanelManagerCtrl.ShowDialog("EnergyAdd_Dlg");
		}
	}
	#endregion //Server
	/// <summary>
	/// Fills entries 0 to 2 from the first three board entries and empties any the board lacks;
	/// with a board of 2, entry 2 is emptied.
	/// </summary>
	void onLeaderBoard(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP)
	{
		PanelManagerCtrl.HideWait();
		for (int i = 0; i < 3; i++)
		{
			if (i < leadboard.Count)
			{
				SPvPLeaderBoardInfo info = (SPvPLeaderBoardInfo)leadboard[i];

				m_LeaderboardItems[i].Set(
					info.rank, info.nickname, info.score.ToString());
			}
			else
			{
				m_LeaderboardItems[i].MakeEmpty();
			}
		}

		// Entry 3 shows the local player's rank and bossAttackHP on every update, whatever the
		// board holds.
		m_LeaderboardItems[3].Set(
			rank, PlayerInfomation.Instance.NickName, bossAttackHP.ToString());
	}

	void OnNoEnoughGold()
	{
		PlayerInfoDataTool.OnNoEnoughGold();
	}

	void onUpdateBossInfo(SBossInfo bossInfo)
	{
		InitInfo(bossInfo);
	}

	public void onUpdatePlayerBossInfo(SPlayerBossInfo playerBossInfo)
	{
		InitPlayerBossInfo(playerBossInfo);
	}
}
