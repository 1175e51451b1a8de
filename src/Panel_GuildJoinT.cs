/*
 * Wrapper dialog around the guild join list. The cancel button and the registered back input both
 * destroy the dialog by its object name, and the clan request-pass event brings in the guild home
 * panel. Both subscriptions are removed in OnDestroy.
 */
using UnityEngine;

public class Panel_GuildJoinT : MonoBehaviour {
	
	[SerializeField]
	private XUIButton m_CancelBtn;

	[SerializeField]
    private Panel_GuildJoin m_GuildJoinPanel ;
	
	private void Start()
    {
		
		m_CancelBtn.AddClickDelegate(CancelDelegate);
		MenuObject.Instance.onClanRequestPass += On_ClanCreateOK;
		InputManager.Instance.Register(IBackDelegate);
    }
	
	private void OnDestroy()
	{
		MenuObject.Instance.onClanRequestPass -= On_ClanCreateOK;
		InputManager.Instance.UnRegister(IBackDelegate);
	}
	
	
	
	private void On_ClanCreateOK()
	{
		PanelManagerCtrl.BringIn("GuildHome_Panel");
	}
	
    private void CancelDelegate(GameObject obj)
    {
        IBackDelegate();
    }
	
	private void IBackDelegate()
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}
}
