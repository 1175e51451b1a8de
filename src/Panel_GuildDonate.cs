/*
 * Dialog that shows the player's guild contribution and opens the exchange dialog for coin or gold
 * donations. Init redraws the contribution label at start and on each onClanDonateLevelUp event;
 * OnDestroy unsubscribes from that event.
 */
using UnityEngine;

public class Panel_GuildDonate : MonoBehaviour
{
	[SerializeField]
	private XUIButton m_CoinDonateBtn;
	[SerializeField]
	private XUIButton m_GoldDonateBtn;
	[SerializeField]
	private XUIButton m_CloseBtn;

	[SerializeField]
	private NGUILabel m_MyDedicate;

	private void Start()
	{
		m_CoinDonateBtn.AddClickDelegate(CoinDonateBtnDelegate);
		m_GoldDonateBtn.AddClickDelegate(GoldDonateBtnDelegate);
		m_CloseBtn.AddClickDelegate(CloseDelegate);
		MenuObject.Instance.onClanDonateLevelUp += Init;
		Init();
	}

	void OnDestroy()
	{
		MenuObject.Instance.onClanDonateLevelUp -= Init;
	}

	void Init()
	{
		m_MyDedicate.text = PlayerInfomation.Instance.Clan.MyDedicate.ToString();
	}

	void CloseDelegate(GameObject Obj)
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}

	void CoinDonateBtnDelegate(GameObject tobj)
	{
		PanelManagerCtrl.ShowDialog("GuildCoinExchange_Dlg");
		// Each button opens its own dialog prefab and sets the matching exchange type on it.
		PanelManagerCtrl.GetDialogComponent<Panel_GuildExchange>("GuildCoinExchange_Dlg").Set(Panel_GuildExchange.ExchangeItemTYPE.tExchangeItemTYPE_coin);
	}

	void GoldDonateBtnDelegate(GameObject tobj)
	{
		PanelManagerCtrl.ShowDialog("GuildGoldExchange_Dlg");
		PanelManagerCtrl.GetDialogComponent<Panel_GuildExchange>("GuildGoldExchange_Dlg").Set(Panel_GuildExchange.ExchangeItemTYPE.tExchangeItemTYPE_Gold);
	}
}
