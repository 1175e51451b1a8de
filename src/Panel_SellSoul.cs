/*
 * Asks the player to confirm selling a soul for gold, using the amount and level that the caller
 * left in TempData.GlobalDatas. OK sends the sell request and waits for MenuObject's confirmation;
 * that event or cancel closes the panel.
 */
using UnityEngine;

public class Panel_SellSoul : MonoBehaviour {

	[SerializeField]
	private NGUITexture m_Icon;
	[SerializeField]
	private NGUILabel m_ShowText;
	[SerializeField]
	private XUIButton m_OkBtn;
	[SerializeField]
	private XUIButton m_CancelBtn;

	// Use this for initialization
	void Start () {
		m_ShowText.text =string.Format( StringLoc.Loc("tSellSoul"),TempData.GlobalDatas.GetData<int>("SoulSellGold"));
		ResourceManager.LoadTexture(m_Icon,"Demon2");
		m_OkBtn.AddClickDelegate(okDelegate);
		m_CancelBtn.AddClickDelegate(cancelDelegate);
		MenuObject.Instance.onSoulSellOk+=onSellSoulOK;
	}

	void OnDisable()
	{
		MenuObject.Instance.onSoulSellOk-=onSellSoulOK;
	}

	private void okDelegate(GameObject obj)
	{
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SellSoulRequest(TempData.GlobalDatas.GetData<int>("SoulSellLv")));
		PanelManagerCtrl.ShowWait();
	}

	private void cancelDelegate(GameObject obj)
	{
		closePanel();
	}

	private void closePanel()
	{
		// Closing removes both TempData entries, then opens the unlock dialog if unlocks are
		// pending, or otherwise loads the PvE level scene when leaving the battle menu.
		TempData.GlobalDatas.RemoveData ("SoulSellGold");
		TempData.GlobalDatas.RemoveData ("SoulSellLv");
		if (PlayerInfomation.Instance.UnlockInfo.Count > 0) {
			PanelManagerCtrl.ShowDialog("UnlockInfo_Dlg");
		} else if (UIManager.currentScene == "Menu_Battle") {
			UIManager.LoadScene("Menu_PVELevel");
		}
		PanelManagerCtrl.DestroyDialog(this.gameObject.name);
	}

	private void onSellSoulOK()
	{
		closePanel();
	}
}
