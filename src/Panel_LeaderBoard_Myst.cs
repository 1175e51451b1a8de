/*
 * Shows a player rank list and a guild rank list and switches between them by moving one off
 * screen. Start hooks the two rank-list success events and the back input. Init then blanks both
 * lists with empty vectors and selects the player view, which sends a rank request when the held
 * count is zero. Each success event writes its vector into a fixed pool of pre-placed item
 * widgets, and OnDestroy unhooks the same handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Panel_LeaderBoard_Myst : MonoBehaviour {

	[SerializeField]
	private XUIButton m_BackBtn = null;
	[SerializeField]
	private XUIButton m_SlefBtn = null;
	[SerializeField]
	private XUIButton m_GuildBtn = null;

	[SerializeField]
	List<MystLeaderboardItem> SelfLeaderboardList = null;
	[SerializeField]
	private NGUIGrid m_PlayerGrid = null;
	[SerializeField]
	private GameObject m_PlayerLeaderBoardObj = null;

	[SerializeField]
	List<MystGuildPowerLeaderboardItem> GuildLeaderboardList = null;
	[SerializeField]
	private NGUIGrid m_GuildGrid = null;
	[SerializeField]
	private GameObject m_GuildLeaderBoardObj = null;

	private vectorGuildMyst_SelfRank _SelfData = new vectorGuildMyst_SelfRank( );
	private vectorGuildMyst_GuildRank _GuildData = new vectorGuildMyst_GuildRank( );

	void						Start			()
	{
		MenuObject.Instance.onGuildMyst_GetRankList_Self_Succeed += InitSelfMystLeaderBoardList;
		MenuObject.Instance.onGuildMyst_GetRankList_Guild_Succeed += InitGuildMystLeaderBoardList;
		InputManager.Instance.Register(IBackDelegate );
		Init( );
	}
	
	void						OnDestroy		()
	{
		MenuObject.Instance.onGuildMyst_GetRankList_Self_Succeed -= InitSelfMystLeaderBoardList;
		MenuObject.Instance.onGuildMyst_GetRankList_Guild_Succeed -= InitGuildMystLeaderBoardList;
		InputManager.Instance.UnRegister(IBackDelegate );
	}

	void						Init			()
	{
		m_BackBtn.AddClickDelegate(BackDelegate );
		m_SlefBtn.AddClickDelegate(SelfDelegate );
		m_GuildBtn.AddClickDelegate(GuildDelegate );

		// Empty vectors hide every row, so no row shows content before the server reply.
		InitSelfMystLeaderBoardList(new vectorGuildMyst_SelfRank());
		InitGuildMystLeaderBoardList(new vectorGuildMyst_GuildRank());

		OnClickSelf();
	}

	void						InitSelfMystLeaderBoardList(vectorGuildMyst_SelfRank _Data)
	{
		for (int i = 0; i < SelfLeaderboardList.Count; ++i )
		{
			MystLeaderboardItem item = SelfLeaderboardList[i];
			
			// Rows with index below _Data.Count are shown and filled, the rest hidden. Example: 10
			// rows and 3 entries leave rows 0 to 2 active and rows 3 to 9 inactive.
			if (i < _Data.Count )
			{
				item.gameObject.SetActive(true );
				
				GuildMyst_SelfRank tempItem = (GuildMyst_SelfRank)_Data[i];
				
				item.Set(tempItem );
			}
			else
			{
				item.gameObject.SetActive(false );
			}
		}

		// Runs after the active states change so the grid lays out the rows in their new state.
		m_PlayerGrid.Reposition( );
	}

	void						InitGuildMystLeaderBoardList(vectorGuildMyst_GuildRank _Data)
	{
		for (int i = 0; i < GuildLeaderboardList.Count; ++i )
		{
			MystGuildPowerLeaderboardItem item = GuildLeaderboardList[i];

			if (i < _Data.Count )
			{
				item.gameObject.SetActive(true );

				GuildMyst_GuildRank tempItem = (GuildMyst_GuildRank)_Data[i];
				
				item.Set(tempItem );
			}
			else
			{
				item.gameObject.SetActive(false );
			}
		}

		m_GuildGrid.Reposition( );
	}

	void						Request_Self	()
	{
		// ShowWait puts up the wait indicator before the request is sent; the argument 1 is passed
		// unchanged to the request builder.
		PanelManagerCtrl.ShowWait( );

		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGuildMyst_Game_Client_SendRequest.GuildMyst_GetRankList_Self(1 ));
	}

	void						Request_Guild	()
	{
		PanelManagerCtrl.ShowWait( );

		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGuildMyst_Game_Client_SendRequest.GuildMyst_GetRankList_Guild(1 ));
	}

	void						OnClickSelf		()
	{
		// A request is sent only when the held count is zero.
		if (_SelfData.Count == 0 ) { Request_Self( ); }

		// The list not shown is moved to (-6000,-6000) rather than deactivated; both lists keep z
		// = -2.
		m_PlayerLeaderBoardObj.transform.localPosition = new Vector3(0,0,-2 );
		m_GuildLeaderBoardObj.transform.localPosition = new Vector3(-6000,-6000,-2 );
	}

	void						OnClickGuild	()
	{
		if (_GuildData.Count == 0 ) { Request_Guild( ); }

		m_PlayerLeaderBoardObj.transform.localPosition = new Vector3(-6000,-6000,-2 );
		m_GuildLeaderBoardObj.transform.localPosition = new Vector3(0,0,-2 );
	}

	void						BackDelegate	(GameObject _Obj)
	{
		IBackDelegate( );
	}

	/// <summary>
	/// Shared by the back button and the back input registered in Start; it brings in
	/// HomeMyst_Panel.
	/// </summary>
	void						IBackDelegate	()
	{
		PanelManagerCtrl.BringIn("HomeMyst_Panel");
	}

	void						SelfDelegate	(GameObject _Obj)
	{
		OnClickSelf( );
	}

	void						GuildDelegate	(GameObject _Obj)
	{
		OnClickGuild( );
	}
}
