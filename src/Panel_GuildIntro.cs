/*
 * Dialog for editing the guild description. OK sends the input text in a guild set-description
 * request, shows the wait indicator and closes the dialog. The close button only closes it.
 */
using UnityEngine;

public class Panel_GuildIntro : MonoBehaviour {
	
	[SerializeField]
	private XUIButton m_CloseBtn;
	
	[SerializeField]
    private XUIButton m_OkBtn;

	[SerializeField]
	private NGUIInput m_IntroField;
	
	private string	m_Intro;
	
	private void Start()
    {
		
		m_CloseBtn.AddClickDelegate(CloseDelegate);
		m_OkBtn.AddClickDelegate(OkBtnDelegate);
		
    }
	
    private void CloseDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
	
	private void OkBtnDelegate(GameObject obj)
	{
		// The text is read once, at the moment OK is clicked.
		m_Intro = m_IntroField.text;
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildSetDescription(m_Intro));
		PanelManagerCtrl.ShowWait();
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}
}
