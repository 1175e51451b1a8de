/*
 * Displays a personal expedition in progress. Set stores the server task, loads the table row
 * through the base Set, and fills card slots from the player's own cards plus an optional friend
 * card. Update redraws the remaining-time label every frame and notifies MenuObject once the task
 * reads as finished. The cancel button is wired in Init but hidden there; its click sends a cancel
 * request with the task UUID.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExpeditionOnGoingItem : ExpeditionItem 
{
	[SerializeField]
	private XUIButton m_CancelBtn;
	[SerializeField]
	private List<Cardholder> m_CardList;
	[SerializeField]
	private NGUILabel m_EndTimeLab;

	private SExpeditionTask m_SExpeditionTask;
	private int m_EndTime;
	private int FinishedFlag;



	#region MonoBehaviour methods

	private void Update()
	{

		InitEndTime();
	}

	#endregion
	
	#region Public methods

	public long RealEndTime
	{
		get { return m_SExpeditionTask.timeout; }
	}

    public void Set(SExpeditionTask pSExpeditionTask)
	{
		m_SExpeditionTask = pSExpeditionTask;
		this.Set(pSExpeditionTask.taskID);
		m_EndTime = (int)m_SExpeditionTask.timeout;
		InitCardList();
	}
	
	#endregion

	protected override void Init()
	{
		base.Init();
		m_CancelBtn.AddClickDelegate(CancelDelegate);
		m_CancelBtn.gameObject.SetActive(false);
	}
	
	#region Private methods

	private void InitCardList()
	{

		for (int i = 0, count = m_CardList.Count; i < count; i++)
		{
			// slotVec holds keys into PlayerInfomation's CardData; slots past its length are
			// emptied.
			if (m_SExpeditionTask.slotVec.Count > i)
			{
				CardInfo card = PlayerInfomation.Instance.CardData[(int)m_SExpeditionTask.slotVec[i]];
				m_CardList[i].Set(card);
			}
			else
			{
				m_CardList[i].MakeEmpty();
			}
		}

		string AccountID = m_SExpeditionTask.friendAccount;
		SItemInfo itemInfo = m_SExpeditionTask.friendCard;
		// The friend card goes into the slot right after the player's own cards, so with 3 own
		// cards it fills index 3; m_CardList must have a slot at that index.
		if (itemInfo.ID != 0)
		{

			CardInfo cardInfo = new CardInfo(itemInfo, 0);
		    if (cardInfo.ID != 0)
		    {
		        m_CardList[m_SExpeditionTask.slotVec.Count].Set(cardInfo);
		    }
		}

	}

	private void InitEndTime()
	{
		if (m_SExpeditionTask != null)
		{
			if (PlayerInfoDataTool.IsFinishedExpedition(m_SExpeditionTask))
			{
				// The counter climbs to 3 and stays there, so the notice fires only on the first
				// finished frame and only when an end time was set.
				FinishedFlag++;
				if (FinishedFlag == 1 && m_EndTime != 0)
				{
					MenuObject.Instance.On_LocUpdateExpeditionTask(m_SExpeditionTask);
				}
				if (FinishedFlag >= 3)
				{
					FinishedFlag = 3;
				}
			}
		}
		if (m_EndTimeLab != null)
		{
			m_EndTimeLab.text = string.Format(StringLoc.Loc("tFinishIn01"), PlayerInfoDataTool.LeftTime03_Hour(m_EndTime));
		}
	}
	private void CancelDelegate(GameObject gObj)
	{
		PanelManagerCtrl.ShowWait();
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CancelExpeditionReq(m_SExpeditionTask.taskUUID));
	}
	#endregion
	public bool EqualsID(int pUUUID)
	{
		return pUUUID == m_SExpeditionTask.taskUUID;
	}

}
