/*
 * Pages through the server's guild list twenty guilds at a time so the player can join one. Start
 * subscribes to the clan-list refresh event and requests the first page. The previous and next
 * buttons send throttled requests for another offset. When a page arrives, On_RefreshResult
 * updates the offsets and button states, then Init rebuilds the grid. LocalGuildDataCount is the
 * offset of the next page and fristCount the offset of the page on screen.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_GuildJoin : MonoBehaviour {
	[SerializeField]
	private GameObject	m_ItemPrefab;
	
	[SerializeField]
	private NGUIGrid	m_Grid;
	
	[SerializeField]
	private NGUIDraggablePanel	m_Panel;
	
	[SerializeField]
	private XUIButton	m_PreBtn;
	
	[SerializeField]
	private XUIButton	m_NextBtn;
	
	/// <summary>
	/// Click stamp in whole seconds since startup, and the minimum gap between requests. Because
	/// the stamp starts at 0, a click in the app's first five seconds is also refused.
	/// </summary>
	private int RequestLeaderClickTime = 0,RequestLeaderMaxIntevalTime = 5;
	private int LocalGuildDataCount = 0;
	
	private int fristCount =0;
	
	private List<GuildItem> m_Items = new List<GuildItem>();
	private void Start()
    {
		m_PreBtn.AddClickDelegate(PreDelegate);
        m_NextBtn.AddClickDelegate(NextDelegate);
		MenuObject.Instance.onRefreshClanList += On_RefreshResult;
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildRefreshRequest(2 ,LocalGuildDataCount));
		PanelManagerCtrl.ShowWait();
    }
	
	private void OnDestroy()
	{
		MenuObject.Instance.onRefreshClanList -= On_RefreshResult;	
	}
	
	public void Init(List<GuildInfo> clanList)
	{
		int cnt = 0;
        foreach(GuildInfo info in clanList)
        {
			GuildItem item;
			// Existing items are reused by index. Only the shortfall is instantiated under the
			// grid, each named with a three-digit index such as Item007 and linked to the scroll
			// panel.
			if(cnt < m_Items.Count)
			{
				item = m_Items[cnt];
			}
			else
			{
				GameObject go = Instantiate(m_ItemPrefab) as GameObject;
				item = go.GetComponent<GuildItem>();
				go.transform.parent = m_Grid.transform;
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = Vector3.zero;
				go.name = string.Format("Item{0:000}", cnt);
				go.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;
				m_Items.Add(item);
			}
			
			item.Set(info);
			Destroy(m_Items[cnt].GetComponent<NGUIPanel>());
			cnt++;
        }
		// Items past the new list length are destroyed, always removing at cnt so the list shrinks
		// until it matches. An empty list clears the grid.
		while(cnt < m_Items.Count)
		{
			Destroy(m_Items[cnt].gameObject);
			m_Items.RemoveAt(cnt);
		}
		
		m_Grid.Reposition();
		m_Panel.ResetPosition();
	}
	
	private bool CanRequest()
	{
		// Example: last stamp 10 and now 14.9 gives 4.9, inside the five-second gap, so a popup
		// shows and nothing is sent. At 15.1 the request goes ahead and the stamp becomes 15.
		if((Time.realtimeSinceStartup - RequestLeaderClickTime) <= RequestLeaderMaxIntevalTime)
		{
			PanelManagerCtrl.ShowPopup(StringLoc.Loc("oftenRequestLeader"),null);
			return false;
		}
		
		RequestLeaderClickTime = (int)Time.realtimeSinceStartup;
		
		return true;
	}
	
	
	
	private void PreDelegate(GameObject obj)
	{
		if(CanRequest() == false)
		{
			return;
		}	
		// Steps back one page from the shown offset, clamped at 0. A shown offset of 40 gives 20;
		// 20 or 10 gives 0.
		if(fristCount - 20 >0)
		{			
			LocalGuildDataCount = fristCount -20;
		}
		else
		{
			LocalGuildDataCount = 0;
		}
				
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildRefreshRequest(2 ,LocalGuildDataCount));
		PanelManagerCtrl.ShowWait();
	}
	
	private void NextDelegate(GameObject obj)
	{
		if(CanRequest() == false)
		{
			return;
		}
		
		// Requests from LocalGuildDataCount, which the last result already moved past the page on
		// screen.
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildRefreshRequest(2 ,LocalGuildDataCount));
		PanelManagerCtrl.ShowWait();
	}
	

	
	private void On_RefreshResult(List<GuildInfo> playerlist , int ServerGuildCount)
	{
		PanelManagerCtrl.HideWait();	
		
		// Example: showing offset 20 and receiving 20 guilds makes fristCount 20 and the next
		// offset 40. Next stays enabled while 40 is below the server count, and previous is
		// enabled because 20 - 20 is not below 0.
		fristCount = LocalGuildDataCount;
		
		if(playerlist.Count != 0)
		{
			LocalGuildDataCount += playerlist.Count;
		}
		if(LocalGuildDataCount < ServerGuildCount)
		{
			m_NextBtn.isEnabled = true;	
		}
		else
		{
			 m_NextBtn.isEnabled = false;
		}
		
		if(fristCount-20 <0)
		{
			m_PreBtn.isEnabled = false;
		}
		else
		{
			m_PreBtn.isEnabled = true;
		}
		
		Init(playerlist);
	}
	
	public void PanelResetPosition()
	{
		m_Panel.ResetPosition();
	}
}
