/*
 * Lets the player enter a guild name, pick a badge and send a create request priced at
 * GuildCreateCost gold. The badge lives in the static m_Badge, which is reset to 1 on each Start.
 * The badge dialog opens with that value, and Init shows it on the badge item.
 */
using UnityEngine;

public class Panel_GuildCreate : MonoBehaviour
{

	public static Panel_GuildCreate Instance;

	[SerializeField]
	private NGUIInput m_NameField;
	[SerializeField]
	private XUIButton m_CreateBtn;
	[SerializeField]
	private GuildBadgeItem m_GuildBadgeItem;
	[SerializeField]
	private XUIButton m_ModifyBtn;
	[SerializeField]
	private NGUILabel m_Cost;
	

	private string m_ClanName;

	public static int m_Badge = 1;
	private void Awake()
	{
		// Instance points at the live panel and is cleared again in OnDestroy.
		Instance = this;
	}

	// Use this for initialization
	void Start()
	{
		m_Badge = 1;

		m_CreateBtn.AddClickDelegate(CreateDelegate);
		m_ModifyBtn.AddClickDelegate(ModifyDelegate);

		MenuObject.Instance.onClanCreate += On_CreateOK;
		MenuObject.Instance.OnNoEnoughGold += On_NoEnoughGold;

		Init();

        m_Cost.text = string.Format("[gold] {0}", GameEnum.GuildCreateCost);
	}

	public void Init()
	{
		m_GuildBadgeItem.Set(m_Badge);
	}

	private void OnDestroy()
	{
		MenuObject.Instance.onClanCreate -= On_CreateOK;
		MenuObject.Instance.OnNoEnoughGold -= On_NoEnoughGold;

		Instance = null;
	}

	#region ButtonDelegate

	void CreateDelegate(GameObject obj)
	{
		doCreate();
	}

	void ModifyDelegate(GameObject obj)
	{
		PanelManagerCtrl.ShowDialog("GuildBadge_Dlg");
		PanelManagerCtrl.GetDialogComponent<Panel_GuildBadge>("GuildBadge_Dlg").Set(m_Badge);
	}
	#endregion

	void doCreate()
	{
		// The name is sent as typed. The wait indicator shown here is hidden when the create event
		// reaches On_CreateOK.
		m_ClanName = m_NameField.text;
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
			ProtocolGame_SendRequest.GuildCreateRequest(m_ClanName, m_Badge));
		PanelManagerCtrl.ShowWait();
	}

	private void On_CreateOK()
	{
		PanelManagerCtrl.HideWait();
	}

	private void On_NoEnoughGold()
	{
		PlayerInfoDataTool.OnNoEnoughGold();
	}
}
