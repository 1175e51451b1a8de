/*
 * Panel for a player without a guild, with join, create and search tabs. Each tab brings its
 * sub-panel to the origin and pushes the other two far off-screen. Creating a guild or having a
 * join request approved both lead to the guild home panel, and back or cancel returns to the home
 * panel.
 */
using UnityEngine;

public class Panel_GuildHomeEmpty : MonoBehaviour
{
	[SerializeField]
	private XUIButton m_CancelBtn;
	
	[SerializeField]
	private Panel_GuildJoin m_GuildJoinPanel;
	[SerializeField]
	private Panel_GuildSearch m_GuildSearchPanel;
	[SerializeField]
	private Panel_GuildCreate m_GuildCreatePanel;
	
	[SerializeField]
	private NGUICheckbox[] m_Tabs;
	
	void Start()
	{
		Panel_Top.Instance.SetBackPanel("Home_Panel");
		Panel_Top.Instance.ShowBottom(true);
		m_CancelBtn.AddClickDelegate(CancelDelegate);
		// Tab 0 is join, tab 1 is create and tab 2 is search.
		m_Tabs[0].onStateChange += tabGuildJoinDelegate;
		m_Tabs[2].onStateChange += tabGuildSearchDelegate;
		m_Tabs[1].onStateChange += tabGuildCreateDelegate;
		
		MenuObject.Instance.onClanCreate += On_ClanCreateOK;
		MenuObject.Instance.onClanRequestPass += On_ClanCreateOK;
		InputManager.Instance.Register(IBackDelegate);
	}
	
	void OnDestroy()
	{
		MenuObject.Instance.onClanCreate -= On_ClanCreateOK;
		MenuObject.Instance.onClanRequestPass -= On_ClanCreateOK;
		InputManager.Instance.UnRegister(IBackDelegate);
	}
	
	void CreateBtnDelegate(GameObject tObj)
	{
		PanelManagerCtrl.ShowDialog("GuildCreate_Dlg");
	}
	
	void JoinGuildBtnDelegate(GameObject tObj)
	{
		PanelManagerCtrl.BringIn("GuildJoin_Panel", SwitchType.None);
	}
	
	void tabGuildJoinDelegate(bool val)
    {
        // Checkboxes report both checking and unchecking, so only the newly checked tab moves the
        // panels.
        if (val)
        {
			m_GuildJoinPanel.gameObject.transform.localPosition = new Vector3(0, 0, -1f);
			m_GuildSearchPanel.gameObject.transform.localPosition = new Vector3(7000, 7000, -1f);
			m_GuildCreatePanel.gameObject.transform.localPosition = new Vector3(-7000, -7000, -1f);
			// Only the join panel resets its scroll position when shown.
			m_GuildJoinPanel.PanelResetPosition();
		}
	}
	
	void tabGuildSearchDelegate(bool val)
    {
        if (val)
        {
			m_GuildJoinPanel.gameObject.transform.localPosition = new Vector3(7000, 7000, -1f);
			m_GuildSearchPanel.gameObject.transform.localPosition = new Vector3(0, 0, -1f);
			m_GuildCreatePanel.gameObject.transform.localPosition = new Vector3(-7000, -7000, -1f);
		}
	}
	
	void tabGuildCreateDelegate(bool val)
    {
        if (val)
        {
			m_GuildJoinPanel.gameObject.transform.localPosition = new Vector3(-7000, -7000, -1f);
			m_GuildSearchPanel.gameObject.transform.localPosition = new Vector3(7000, 7000, -1f);
			m_GuildCreatePanel.gameObject.transform.localPosition = new Vector3(0, 0, -1f);
		}
	}
	
	void On_ClanCreateOK()
	{
		PanelManagerCtrl.BringIn("GuildHome_Panel", SwitchType.None);
	}
	
	void CancelDelegate(GameObject obj)
	{
		IBackDelegate();
	}
	void IBackDelegate()
	{
		PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
	}
}
