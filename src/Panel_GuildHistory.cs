/*
 * Shows one page of guild history entries from the server, with previous and next buttons to page
 * through them. Enabling the panel hooks the history and clan-quit events and sends the first
 * request with a zero time. onGetHistory then rebuilds the list and records the times of its first
 * and last entries, which the paging buttons send back as the anchor for the next request.
 * CanRequest gates both paging buttons with one shared cooldown. Each request shows a wait
 * indicator, and the response handlers hide it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_GuildHistory : MonoBehaviour
{
	[SerializeField]
	private XUIButton m_PrevBtn, m_NextBtn;
	[SerializeField]
	private GameObject m_ItemPrefab;
	[SerializeField]
	private NGUIGrid m_Grid;
	[SerializeField]
	private NGUIDraggablePanel m_Panel;
    [SerializeField]
    private NGUIPanel m_PanelPanel;
	[SerializeField]
	private XUIButton m_BackBtn;
	
	/// <summary>
	/// Times of the first and last entries on the current page; m_FirstTime is reset to zero on
	/// enable, so the opening request carries no anchor.
	/// </summary>
	private long m_FirstTime,m_LastTime;
	private List<GuildInfoItem> m_Items = new List<GuildInfoItem>();
	
	/// <summary>
	/// Whole seconds since startup of the last accepted paging click, shared by both paging
	/// buttons.
	/// </summary>
	private int RequestLeaderClickTime;
	private int RequestLeaderMaxIntevalTime = 5;
	
	void Start()
	{
		// Back input is registered in Start and released only in OnDestroy, so it stays registered
		// while the panel is disabled, unlike the server events below.
		InputManager.Instance.Register(IBackDelegate);
		m_BackBtn.AddClickDelegate(BackBtnDelegate);
		
		m_PrevBtn.AddClickDelegate(prevDelegate);
		m_NextBtn.AddClickDelegate(nextDelegate);
	}
	void OnEnable()
	{
		m_FirstTime = 0;
		// Events are hooked in OnEnable and unhooked in OnDisable, so the list is requested again
		// each time the panel is shown and a hidden panel ignores responses.
		MenuObject.Instance.onRequestClanHistory += onGetHistory;
		MenuObject.Instance.onClanQuit += On_ClanQuit;
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDynamicRequest(m_FirstTime, 2));
		PanelManagerCtrl.ShowWait();
	}

	void OnDisable()
	{
		MenuObject.Instance.onRequestClanHistory -= onGetHistory;
		MenuObject.Instance.onClanQuit -= On_ClanQuit;
	}
	void OnDestroy()
	{
		InputManager.Instance.UnRegister(IBackDelegate);
	}
	void prevDelegate(GameObject obj)
	{
		if(!CanRequest()) return;
		// Pages from the time of the last shown entry, with the same mode value as the opening
		// request.
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDynamicRequest(m_LastTime, 2));
		PanelManagerCtrl.ShowWait();
	}
	void nextDelegate(GameObject obj)
	{
		if(!CanRequest()) return;
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDynamicRequest(m_FirstTime, 1));
		PanelManagerCtrl.ShowWait();
	}
	
	bool CanRequest()
	{
		// Refuses a click when no more than RequestLeaderMaxIntevalTime seconds have passed since
		// the last accepted one, and shows a popup. The stored time is truncated: an accept at
		// 100.7 stores 100, and a click at 105.5 passes because 5.5 exceeds 5.
		if (Time.realtimeSinceStartup - RequestLeaderClickTime <= RequestLeaderMaxIntevalTime) {
			PanelManagerCtrl.ShowPopup (StringLoc.Loc ("oftenRequestLeader"), null);
			return false;
		} else {
			RequestLeaderClickTime = (int)Time.realtimeSinceStartup;
			return true;
		}
	}
	
	void onGetHistory(vectorGuildDynamicInfos infos)
	{
		PanelManagerCtrl.HideWait();
		// An empty response keeps the current page and its stored times, so paging past either end
		// leaves the list as it was.
		if(infos.Count == 0)
			return;
		
		foreach(GuildInfoItem item in m_Items)
        {
			// Destroy only takes effect at the end of the frame, so items are detached first;
			// otherwise the Reposition below would still see them under the grid.
			item.transform.parent = null;
			Destroy(item.gameObject);
		}
		m_Items.Clear();
		m_FirstTime = 0;
		int i = 0;
		foreach(GuildDynamicInfo info in infos)
		{
			JSONObject result = JSONConvert.DeserializeObject(info.JsonData);
			// The first entry's time becomes m_FirstTime. This runs before the type check, so even
			// an entry later skipped as unknown can set it.
			if(m_FirstTime == 0)
			 	m_FirstTime = info.Time;
			
			// The numeric type picks the localized template, and the other JSON fields fill its
			// placeholders in order, with IDs turned into names by the Get helpers.
			int type = int.Parse(result["type"].ToString());
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			switch(type)
			{
				case 0:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_Join"), result["who"]);
					break;
				case 1:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_Exit"), result["who"]);
					break;
				case 2:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_Fire"), result["who"], result["object"]);
					break;
				case 3:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_JobChange"), result["who"], result["object"], GetJobName(result, "jobIndex"));
					break;
				case 4:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_ResetPve"), result["who"], GetMapName(result, "mapId"));
					break;
				case 5:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_CompletePve"), GetMapName(result, "mapId"));
					break;
				case 6:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_OpenBoss"), GetBossName(result, "bossId"), result["who"]);
					break;
				case 7:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_KillBoss"), GetBossName(result, "bossId"), result["getGuild"]);
					break;
				case 8:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_AuctionGetItem"), result["who"], GetItemName(result, "itemId"), result["cost"]);
					break;
				case 9:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_DonationItem"), result["who"], result["count"], GetItemName(result, "itemId"), result["getSelf"], result["getGuild"]);
					break;
				case 10:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_DonationMoney"), result["who"], result["money"], result["getSelf"], result["getGuild"]);
					break;
				case 11:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_DonationGold"), result["who"], result["gold"], result["getSelf"], result["getGuild"]);
					break;
				case 12:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_GuildLevelUp"), result["who"], result["level"]);
					break;
				case 13:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_LeaderTransfe"), result["who"], result["object"]);
					break;
				case 14:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_ResetGuildBoss"), GetBossName(result, "bossId"), result["who"]);
					break;
				case 15:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_dailymission3"), result["who"], result["getGuild"]);
					break;
				case 16:
					builder.AppendFormat(StringLoc.Loc("eGuildDynamic_raidboss_1"), result["who"], result["rank"], GetBossName(result, "bossId"), result["getGuild"]);
					break;
				default:
					Debug.LogError("type" + type);
					// Unknown types are logged and skipped without an item, and i is not advanced,
					// so item indices stay contiguous.
					continue;
			}
			
			GameObject go = Instantiate(m_ItemPrefab) as GameObject;
			GuildInfoItem guildInfoItem = go.GetComponent<GuildInfoItem>();
            go.transform.parent = m_Grid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
			// Zero padding keeps the names in numeric order when compared as strings, e.g. Item009
			// before Item010.
			go.name = string.Format("Item{0:000}", i);
            go.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;
			guildInfoItem.Set(builder.ToString(), info.Time, i);
			m_Items.Add(guildInfoItem);
			// m_Items[i] is the item just added, because i counts only entries that produced an
			// item.
			Destroy(m_Items[i].GetComponent<NGUIPanel>());
			i++;
			m_LastTime = info.Time;
		}
		
		m_Grid.Reposition();
        m_Panel.ResetPosition();
	}
	
	string GetMapName(JSONObject result, string _PIndex)
	{
		// Starts as the key name itself, which is returned when the key is missing or the map ID
		// has no LevelData entry.
		string mapName = _PIndex;
		
		if(result.ContainsKey(_PIndex))
		{
			int Index = int.Parse(result[_PIndex].ToString());
            LogManager.Log_Error("GetMapNameMapId" + Index);
			if(DataManager.Instance.LevelData.ContainsKey(Index))
			{
				LevelData aa = DataManager.Instance.LevelData[Index];

				
				mapName = aa.Name;
			}
		}
		
		return mapName;
	}
	
	string GetBossName(JSONObject result, string _PIndex)
	{
		// Resolves a monster ID to the name of its CardData entry, or returns the key name when
		// the key is absent.
		string Name = _PIndex;
		if(result.ContainsKey(_PIndex))
		{
			int Index = int.Parse(result[_PIndex].ToString());
			MonsterData md = DataManager.Instance.MonsterData[Index];
			CardData cd = DataManager.Instance.CardData[md.CardID];
			Name = cd.Name;
		}
		
		return Name;
	}

	string GetItemName(JSONObject result, string _PIndex)
	{
		// Returns the key name unless the key exists and its ID is found in ItemData.
		string Name = _PIndex;
		if(result.ContainsKey(_PIndex))
		{
			int Index = int.Parse(result[_PIndex].ToString());
			if(DataManager.Instance.ItemData.ContainsKey(Index))
			{
                UseItemData ileadData = DataManager.Instance.ItemData[Index];
				Name = ileadData.Name;
			}
		}
		
		return Name;
	}
	
	string GetJobName(JSONObject result, string _PIndex)
	{
		// Maps job values 0 to 3 to localized titles; any other value, or a missing key, yields
		// the key name.
		string JobName = _PIndex;
		if(result.ContainsKey(_PIndex))
		{
			int Job = int.Parse(result[_PIndex].ToString());
			if(Job == 2)
			{
				JobName = StringLoc.Loc("tGuarder");
			}
			else if(Job == 1)
			{
				JobName = StringLoc.Loc("tDemon");
			}
			else if(Job == 0)
			{
				JobName = StringLoc.Loc("tGhost");
			}
			else if(Job == 3)
			{
				JobName = StringLoc.Loc("tLeader");
			}
		}
		
		return JobName;
	}
	void BackBtnDelegate(GameObject Obj)
	{
		IBackDelegate();
	}
	
	void IBackDelegate()
	{
		PanelManagerCtrl.BringIn("GuildHome_Panel", SwitchType.None);
	}
    void On_ClanQuit()
    {
        // A quit response that leaves no clan sends the player to the panel for players without a
        // guild.
        PanelManagerCtrl.HideWait();
        if (PlayerInfomation.Instance.Clan == null)
        {
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
            return;
        }
    }
}
