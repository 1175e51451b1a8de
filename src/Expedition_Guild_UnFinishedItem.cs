/*
 * Shows the guild expedition slot for the current star level, either as an empty slot with a
 * create button or as a task still gathering cards. Set switches between the two views, loads
 * table data through the base Set when a task exists, and always re-evaluates whether creation is
 * allowed. Creation requires that no waiting task exists at that star, a clan job above 1 and
 * enough daily clan liveness. It sends its request after a cost confirmation. InitCardInfo decides
 * which member cards fill the needed slots and which choose-button state each slot shows.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Expedition_Guild_UnFinishedItem : ExpeditionGuildItem
{
	[SerializeField]
	private XUIButton m_CreateGuildExpeditionBtn;
	[SerializeField]
	private NGUILabel m_Num;
	[SerializeField]
	private List<ExpeditionChooseItem> m_ChooseList;
	[SerializeField]
	private GameObject m_NoTaskObj;
	[SerializeField]
	private GameObject m_UnFinishedObj;
	[SerializeField]
	private XUIButton m_DoubleBtn;

	private SGuildExpeditionTask m_SGuildExpeditionTask;


	protected override void InitOtherInfo()
	{
		InitNum();
		InitCardInfo();
		m_DoubleBtn.AddClickDelegate(DoubleDelegate);
	}

	protected override void Init()
	{
		for (int i = 0; i < m_ChooseList.Count; i++)
		{
			m_ChooseList[i].onChooseCardForGuild += onChooseCardForGuild;
		}
		m_CreateGuildExpeditionBtn.AddClickDelegate(CreateGuildExpeditionDelegate);
	}

	private void InitCreateExpedition()
	{
		bool isCreate = true;
		foreach (var v in PlayerInfomation.Instance.guildExpeditionMap)
		{
			SGuildExpeditionTask info = v.Value;
			// A task with a zero timeout at the selected star blocks creating another one.
			if (info.star == Panel_GuildExpedition.sStar &&	info.timeout == 0)
			{
				isCreate = false;
				break;
			}
		}
		// Clan members with a job value of 1 or lower cannot create; with no clan this check is
		// skipped, but the liveness check below then returns false.
		if(PlayerInfomation.Instance.Clan!=null && PlayerInfomation.Instance.Clan.MyJob <= 1)
		{
			isCreate = false;
		}
		
		// 判断今日活跃
		if(!GetlivenessState()){
			isCreate = false;
		}
		
		m_CreateGuildExpeditionBtn.isEnabled = isCreate;
	}
	
	public bool GetlivenessState(){
		if (PlayerInfomation.Instance.Clan == null)
		{
			return false;
		}
		long num = PlayerInfomation.Instance.Clan.DailyLiveness;
		int id = Panel_GuildLivenessDetailInfo.GuildEventIndex;
		// Returns false when there is no clan or the event entry is missing; otherwise compares
		// today's clan liveness against the event's needed points.
		if(DataManager.Instance.GuildDailyEventData.ContainsKey(id)){
			bool flag = num >= DataManager.Instance.GuildDailyEventData[id].NeedPoints();
			
			return flag;
		}
		return false;
	}
	protected override void InitGuildReward()
	{
		// Each reward pair's count is scaled by the task multiplier, so 4 with a multiplier of 2
		// shows 8; slots past the table's entries are emptied.
		int rewardMultiplyNum = Panel_GuildExpedition.GetMultiply(m_SGuildExpeditionTask);
		for (int i = 0; i < m_GuildRewardList.Count; i++)
		{
			if (i < m_ExpeditionData.GrewardID.Count)
			{
				m_GuildRewardList[i].Set(m_ExpeditionData.GrewardID[i][0], m_ExpeditionData.GrewardID[i][1] * rewardMultiplyNum);
			}
			else
			{
				m_GuildRewardList[i].MakeEmpty();
			}
		}
	}

	protected override void InitPlayerReward()
	{
		int rewardMultiplyNum = Panel_GuildExpedition.GetMultiply(m_SGuildExpeditionTask);
		for (int i = 0; i < m_PlayerRewardList.Count; i++)
		{
			if (i < m_ExpeditionData.PrewardID.Count)
			{
				m_PlayerRewardList[i].Set(m_ExpeditionData.PrewardID[i][0], m_ExpeditionData.PrewardID[i][1] * rewardMultiplyNum);
			}
			else
			{
				m_PlayerRewardList[i].MakeEmpty();
			}
		}
	}

	private void InitNum()
	{
		m_Num.text = InitFindNum() + "/" + m_ExpeditionData.NeedNum;
		// The count text is built, and then the label is hidden.
		m_Num.gameObject.SetActive(false);
	}

	private int InitFindNum()
	{
		return 2;
	}
	private void InitCardInfo()
	{
		if (m_SGuildExpeditionTask == null)
		{
			return;
		}
		int NeedNum = m_ExpeditionData.NeedNum;
		int ChooseIndex = -1;
		// The first pass shows only choose items whose index is below NeedNum and is present in
		// cardMap.
		for (int i = 0; i < m_ChooseList.Count; i++)
		{
			if (i < NeedNum && m_SGuildExpeditionTask.cardMap.ContainsKey(i))
			{
				m_ChooseList[i].gameObject.SetActive(true);
			}
			else
			{
				m_ChooseList[i].gameObject.SetActive(false);
			}
		}
		// The second pass fills the slots: an unfilled slot shows just its element, and a filled
		// one shows the card. The player's own card is found by nickname, and its index is
		// recorded in ChooseIndex.
		foreach (var v in m_SGuildExpeditionTask.cardMap)
		{
			int Index = v.Key;
			SGuildExpiditionCardInfo cardInfo = v.Value;
		
			// Keys at or above NeedNum are ignored.
			if (Index < NeedNum)
			{
				if (cardInfo.cardInfo.ID == 0 || cardInfo.userID == 0)
				{
					m_ChooseList[Index].Set(cardInfo.element, null);
				}
				else
				{
					if (cardInfo.nickname.Equals(PlayerInfomation.Instance.NickName))
					{
						ChooseIndex = Index;
					}
					m_ChooseList[Index].Set(cardInfo.element, new CardInfo(cardInfo.cardInfo, GameEnum.BAG_Other));
				}
			}
		}

		// The third pass must follow the second because it reads ChooseIndex. Empty slots get
		// state 1 if the player has placed no card and 2 if they have; filled slots get 0. For
		// example, NeedNum 3 with the player's card at index 1 and index 2 empty gives slot 2
		// state 2.
		for (int i = 0; i < NeedNum; i++)
		{
			if (m_SGuildExpeditionTask.cardMap.ContainsKey(i))
			{
				SGuildExpiditionCardInfo cardInfo = m_SGuildExpeditionTask.cardMap[i];
				if (cardInfo.cardInfo.ID == 0
					|| cardInfo.userID == 0)
				{
					int state = ChooseIndex == -1 ? 1 : 2;
					m_ChooseList[i].SwitchBtn(state);
				}
				else
				{
					m_ChooseList[i].SwitchBtn(0);
				}
			}
			else
			{
				m_ChooseList[i].gameObject.SetActive(false);
			}
		}
	}

	private void InitDoubleRewardBtn()
	{
		m_DoubleBtn.isEnabled = Panel_GuildExpedition.IsCanDoubleReward(m_SGuildExpeditionTask);
	}

	private void onChooseCardForGuild()
	{

	}

	private void DoubleDelegate(GameObject _Obj)
	{
		DoubleOkBtn();
	}

	private void DoubleOkBtn()
	{
		PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_DoubleGuildExpeditionReward"), GameEnum.GuildExpeditionDoubleCost), DoubleGuildExpeditionRewardReq);
	}

	private void DoubleGuildExpeditionRewardReq(PopupEndResult result)
	{
		if (result == PopupEndResult.OK)
		{
			PanelManagerCtrl.ShowWait();
			long UUID = m_SGuildExpeditionTask.taskUUID;
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.DoubleGuildExpeditionRewardReq(UUID));
		}
	}

	private void CreateGuildExpeditionDelegate(GameObject _Obj)
	{

		int costMoney = GetCreateGuildExpedtionRestCost(Panel_GuildExpedition.sStar);
		PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_CreateGuildExpeditionCostMoney"), costMoney), PopCreateGuildExpeditionDelegate);
		
	}

	private void PopCreateGuildExpeditionDelegate(PopupEndResult _Result)
	{
		if (_Result == PopupEndResult.OK)
		{
			PanelManagerCtrl.ShowWait();
			// The shared event index is set to the current event before the request is built, so
			// the request carries that index.
			Panel_GuildLivenessDetailInfo.sGuildDailyEventIndex.Set(Panel_GuildLivenessDetailInfo.GuildEventIndex);
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CreateGuildExpeditionReq(Panel_GuildExpedition.sStar, Panel_GuildLivenessDetailInfo.sGuildDailyEventIndex));
		}
	}

	private int GetCreateGuildExpedtionRestCost(int _Start)
	{
		// Takes the ResetCost of the first reward row whose Star matches, or 0 when no row
		// matches.
		int Cost = 0;
		foreach (var v in DataManager.Instance.ExpeditionGuildRewardData)
		{
			ExpeditionGuildRewardData rewardInfo = v.Value;
			if (rewardInfo.Star == _Start)
			{
				Cost = rewardInfo.ResetCost;
				break;
			}
		}
		return Cost;
	}

	public void Set(SGuildExpeditionTask _SGuildExpeditionTask)
	{
		// A null task switches to the no-task view and shows the create button.
		if (_SGuildExpeditionTask == null)
		{
			m_SGuildExpeditionTask = null;
			m_NoTaskObj.SetActive(true);
			m_UnFinishedObj.SetActive(false);
			m_CreateGuildExpeditionBtn.gameObject.SetActive(true);
		}
		else
		{
			m_NoTaskObj.SetActive(false);
			m_UnFinishedObj.SetActive(true);
			m_CreateGuildExpeditionBtn.gameObject.SetActive(false);
			m_SGuildExpeditionTask = _SGuildExpeditionTask;
			if (m_SGuildExpeditionTask != null)
			{
				this.Set(m_SGuildExpeditionTask.taskID);
			}
			InitDoubleRewardBtn();
		}
		// Runs in both branches, so the create button's enabled state always reflects the current
		// task map, clan job and liveness.
		InitCreateExpedition();
	}
	public void UpdateClanInfo()
	{
		InitCreateExpedition();
	}


	public bool EqualsID(long _ID)
	{
		// Returns false when no task is stored.
		if (m_SGuildExpeditionTask != null
			&& m_SGuildExpeditionTask.taskUUID == _ID)
		{
			return true;
		}
		return false;
	}

}
