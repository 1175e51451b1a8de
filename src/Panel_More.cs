/*
 * Home's More menu wires each button to a dialog. It shows the account-bind button only to guest
 * players and checks again after a binding succeeds. Back navigation from this panel goes to
 * Home_Panel.
 */
using UnityEngine;

public class Panel_More : MonoBehaviour 
{
	[SerializeField] private XUIButton m_OptionsBtn;
	[SerializeField] private XUIButton m_NewBtn;
	[SerializeField] private XUIButton m_SupportBtn;
	[SerializeField] private XUIButton m_QuitBtn;
	[SerializeField] private XUIButton m_BindBtn;

    [SerializeField] private NGUIGrid m_Grid;
	void Start () 
	{
		Panel_Top.Instance.SetBackPanel("Home_Panel");
		m_OptionsBtn.AddClickDelegate(OptionsBtnDelegate);
		m_NewBtn.AddClickDelegate(NewBtnDelegate);
		m_SupportBtn.AddClickDelegate(SupportBtnDelegate);
		m_QuitBtn.AddClickDelegate(QuitBtnDelegate);
		m_BindBtn.AddClickDelegate(BindBtnDelegate);
        m_PushBtn.AddClickDelegate(PushDelegate);

		// Removed in OnDestroy with a new delegate instance, which still matches because delegates
		// compare by target and method.
		MenuObject.Instance.onBandingOK += new MenuObject.voidDelegate(onBandingOK);

		Init ();
	}
	void OnDestroy ()
	{
		MenuObject.Instance.onBandingOK -= new MenuObject.voidDelegate(onBandingOK);
	}
	void onBandingOK()
	{
		// A successful binding changes the guest state, so rerunning Init hides the bind button.
		Init ();
	}

	void Init()
	{
		if (!PlayerInfomation.Instance.IsGuest) 
        {
			NGUITools.SetActive(m_BindBtn.gameObject, false);
			m_Grid.gameObject.transform.localPosition = new Vector3(0, 550, 0);
		}
        else 
        {
			NGUITools.SetActive(m_BindBtn.gameObject, true);
			m_Grid.gameObject.transform.localPosition = new Vector3(0, 670, 0);
		}
        m_Grid.Reposition();
	}

	
	void BindBtnDelegate(GameObject tObj)
	{
		ChargeManager.Instance.UpgradeGuest ();
	}
    [SerializeField] private XUIButton m_PushBtn;
    void PushDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("Push_Dlg");
    }
	void OptionsBtnDelegate(GameObject tObj)
	{
		PanelManagerCtrl.ShowDialog("Options_Dlg");
	}
	
	void NewBtnDelegate(GameObject tObj)
	{
		
	}
	
	void SupportBtnDelegate(GameObject tObj)
	{
		PanelManagerCtrl.ShowDialog("Support_Dlg");
	}
	
	void QuitBtnDelegate(GameObject tObj)
	{
		PanelManagerCtrl.ShowDialog("Quit_Dlg");
	}
}
