/*
 * Shows another player's leaderboard team. Set fills the name and rank, shows the wait indicator,
 * and requests either the arena or the legion-ladder card array. The reply arrives through
 * MenuObject's onGetLeaderboardDetailInfoResult, which Init subscribes and OnDestroy unsubscribes.
 * InitTeamInfo then fills the card slots, the total team power and the guild name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Panel_CardShow : MonoBehaviour 
{
	[SerializeField]
	private NumItem							m_RankNum;
	[SerializeField]
	private NGUILabel						m_TeamePower;
	[SerializeField]
	private NGUILabel						m_TeamName;
	[SerializeField]
	private NGUILabel						m_GuildName;
	[SerializeField]
	private XUIButton						m_CloseBtn;
	
	[SerializeField]
	private	List<TeamCardholder>			m_OppEquipSlots = new List<TeamCardholder>();

	private void Start()
	{
		Init();
	}

	private void OnDestroy()
	{
		MenuObject.Instance.onGetLeaderboardDetailInfoResult -= InitTeamInfo;
	}

	private void Init()
	{
		m_CloseBtn.AddClickDelegate(CloseDelegate);
		MenuObject.Instance.onGetLeaderboardDetailInfoResult	+= InitTeamInfo;
	}

	private void CloseDelegate(GameObject tObj)
	{
		// Closes by a fixed dialog name rather than by this object's name.
		PanelManagerCtrl.DestroyDialog("RandCardShow_Dlg");
	}



	
	public void Set(string tPlayName, int Rank, bool IsPvpLeaderboard)
	{
		m_TeamName.text	= tPlayName;

		InitRankInfo(Rank);

		if(IsPvpLeaderboard)
		{
			// The two branches differ only in the card array type sent with the request.
			ECardArrayType Type = new ECardArrayType(ECardArrayType.ARENA_A);
			PanelManagerCtrl.ShowWait();
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetLeaderboardDetailInfo(tPlayName, Type));
		}
		else
		{
			ECardArrayType Type = new ECardArrayType(ECardArrayType.LEGION_LADDER);
			PanelManagerCtrl.ShowWait();
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetLeaderboardDetailInfo(tPlayName, Type));		
		}
	}

	/// <summary>
	/// Every slot is emptied and hidden first, so cards from an earlier reply do not linger.
	/// Returned cards then fill slots in order, which requires no more cards than slots.
	/// </summary>
	private void InitTeamInfo(SLeaderBoardDetailInfo leaderboardDetailInfo)
	{
		int	TeamPower	= 0;
		for (int i = 0; i < m_OppEquipSlots.Count; ++i)
		{
			m_OppEquipSlots[i].MakeEmpty();
			NGUITools.SetActive(m_OppEquipSlots[i].gameObject, false);
		}
		int	Index	= 0;
		foreach(SItemInfo tCard in leaderboardDetailInfo.cardArray.iteminfos)
		{
			CardInfo		tCardInfo	= new CardInfo(tCard, (byte)GameEnum.BAG_CARD);

			// Team power is the sum of each card's Power; for example, cards of 1200 and 800 give
			// 2000.
			TeamPower	+= tCardInfo.Power;
			m_OppEquipSlots[Index].Set(ECardContainer.STAGE, tCardInfo);
			NGUITools.SetActive(m_OppEquipSlots[Index].gameObject, true);
			// The leader is marked on the slot whose TeamSlot equals the reply's leaderSlot.
			if(leaderboardDetailInfo.cardArray.leaderSlot == m_OppEquipSlots[Index].TeamSlot)
			{
				m_OppEquipSlots[Index].SetLeader(true);
			}
			++Index;
		}
		m_TeamePower.text = string.Format(StringLoc.Loc("UI_CardTeamPower"), TeamPower);

		InitGuildName(leaderboardDetailInfo);
	}

	private void InitGuildName(SLeaderBoardDetailInfo leaderboardDetailInfo)
	{
		// An empty guild name shows the no-guild text, and the label is tinted grey.
		if(leaderboardDetailInfo.guildName.Length > 0)
		{
			m_GuildName.text = string.Format(StringLoc.Loc("tGuildN"), leaderboardDetailInfo.guildName);
		}
		else
		{
			m_GuildName.text = string.Format(StringLoc.Loc("tNoGuild"));
			m_GuildName.color = Color.grey;
		}
	}

	private void	InitRankInfo(int Rank)
	{ 
		m_RankNum.Set(Rank);
	}
}
