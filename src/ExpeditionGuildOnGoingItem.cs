/*
 * Displays one guild expedition that is in progress. It shows the table data, the cards members
 * have placed, reward amounts scaled by the task's multiplier, and a countdown label. Set stores
 * the server task record, loads the table row through the base Set(taskID), then fills card slots
 * and the double-reward button. UpdateDoubleInfo later re-reads the record from PlayerInfomation's
 * guildExpeditionMap and redraws the rewards. Update runs the countdown every frame and reports
 * completion to MenuObject a single time. The speed-up and double-reward buttons open dialogs, and
 * confirming them sends a request and shows the wait indicator.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ExpeditionGuildOnGoingItem : ExpeditionGuildItem
{
	[SerializeField]
	private List<Cardholder> m_CardList;
	[SerializeField]
	private XUIButton m_AddSpeedBtn;
	[SerializeField]
	private XUIButton m_DoubleRewardBtn;
	[SerializeField]
	private NGUILabel m_EndTimeLab;

	private SGuildExpeditionTask m_SGuildExpeditionTask;
	private int m_EndTime;

	/// <summary>
	/// Counts frames on which the task reads as finished and is capped at 3; only the value 1
	/// triggers the completion notice.
	/// </summary>
	private int FinishedFlag;

	#region MonoBehaviour methods

	private void Update()
	{
		InitEndTime();

	}



	#endregion
	protected override void Init()
	{
		base.Init();
		this.m_AddSpeedBtn.AddClickDelegate(AddDelegate);
		this.m_DoubleRewardBtn.AddClickDelegate(DoubleDelegate);
	}

	protected override void InitGuildReward()
	{
		// Each GrewardID entry is an [item ID, count] pair and the count is multiplied, so a count
		// of 5 with a multiplier of 2 shows 10; slots past the table's entries are emptied.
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

		// Same scaling as the guild rewards, applied to the per-player PrewardID pairs.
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



	private void AddDelegate(GameObject _Obj)
	{
		PanelManagerCtrl.ShowDialog("GuildExpeditionAddSpeed_Dlg");

		Panel_GuildExpeditionAddSpeed dialog = PanelManagerCtrl.GetDialogComponent<Panel_GuildExpeditionAddSpeed>("GuildExpeditionAddSpeed_Dlg");
		// The dialog receives the time still needed to finish, and confirming it calls
		// AddSpeedGuildExpedition with the minutes chosen there.
		dialog.Set(Panel_GuildExpedition.FinishedTaskNeedTime(m_SGuildExpeditionTask), 1);
		dialog.onOKDelegate += AddSpeedGuildExpedition;
	}

	private void AddSpeedGuildExpedition(int _minutes)
	{
		PanelManagerCtrl.ShowWait();
		long UUID = m_SGuildExpeditionTask.taskUUID;
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.QuickGuildExpeditionReq(UUID, _minutes));
	}

	public long RealEndTime
	{
		get { return m_SGuildExpeditionTask.timeout; }
	}


	private void DoubleDelegate(GameObject _Obj)
	{
		// The cost constant fills the localized prompt, and only an OK result sends the request.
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

	private void InitDoubleReward()
	{
		m_DoubleRewardBtn.isEnabled = Panel_GuildExpedition.IsCanDoubleReward(m_SGuildExpeditionTask);
	}

	private void InitCardList()
	{
		for (int i = 0, count = m_CardList.Count; i < count; i++)
		{
			// cardMap is keyed by slot index; a slot counts as filled only when both the card ID
			// and the owner's user ID are nonzero, otherwise it is shown empty.
			if (m_SGuildExpeditionTask.cardMap.ContainsKey(i))
			{

				SGuildExpiditionCardInfo info = m_SGuildExpeditionTask.cardMap[i];
				if (info.cardInfo.ID != 0 && info.userID != 0)
				{
					CardInfo cardInfo = new CardInfo(info.cardInfo, GameEnum.BAG_Other);
					m_CardList[i].Set(cardInfo);
				}
				else
				{
					m_CardList[i].MakeEmpty();
				}
			}
			else
			{
				m_CardList[i].MakeEmpty();
			}
		}
	}

	private void InitEndTime()
	{
		if (m_SGuildExpeditionTask != null)
		{
			// On the first finished frame the flag becomes 1 and, if an end time was set,
			// MenuObject is notified. Later frames push it to 2 and then 3, where it stays, so the
			// notice is not repeated and the counter cannot overflow.
			if (PlayerInfoDataTool.IsFinishedExpedition(m_SGuildExpeditionTask))
			{
				FinishedFlag++;
				if (FinishedFlag == 1 && m_EndTime != 0)
				{
					MenuObject.Instance.On_LocUpdateGuildExpeditionTask(m_SGuildExpeditionTask);
				}
				if (FinishedFlag >= 3)
				{
					FinishedFlag = 3;
				}
			}
		}
		if (m_EndTimeLab != null)
		{
			// The label is redrawn every frame from m_EndTime, which holds the timeout truncated
			// to int.
			m_EndTimeLab.text = string.Format(StringLoc.Loc("tFinishIn01"), PlayerInfoDataTool.LeftTime03(m_EndTime));
		}
	}
	#region Public methods

	public void Set(SGuildExpeditionTask _SGuildExpeditionTask)
	{
		// The task is stored before the base Set, which looks up m_ExpeditionData by table ID; the
		// card and double-button setup then read both.
		m_SGuildExpeditionTask = _SGuildExpeditionTask;
		this.Set(_SGuildExpeditionTask.taskID);
		m_EndTime = (int)_SGuildExpeditionTask.timeout;
		InitCardList();
		InitDoubleReward();
	}
	public void UpdateDoubleInfo()
	{
		// Uses the newer record from the shared map when present, otherwise keeps the current one;
		// the rewards are rebuilt so the shown amounts follow its current multiplier.
		if (PlayerInfomation.Instance.guildExpeditionMap.ContainsKey(m_SGuildExpeditionTask.taskUUID))
		{
			m_SGuildExpeditionTask = PlayerInfomation.Instance.guildExpeditionMap[m_SGuildExpeditionTask.taskUUID];
		}
		m_EndTime = (int)m_SGuildExpeditionTask.timeout;
		InitDoubleReward();
		InitGuildReward();
		InitPlayerReward();
	}
	public bool EqualsID(long pUUUID)
	{
		// Requires Set to have run; GetExpeditionID instead returns 0 when no task is stored.
		return pUUUID == m_SGuildExpeditionTask.taskUUID;
	}

	public long GetExpeditionID()
	{
		if (m_SGuildExpeditionTask == null)
		{
			return 0;
		}
		return m_SGuildExpeditionTask.taskUUID;
	}

	public void UpdateInfo(SGuildExpeditionTask _SGuildExpeditionTask)
	{
		UpdateDoubleInfo();
	}

	#endregion

}
