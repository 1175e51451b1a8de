/*
 * Composes a player mail: Send checks that a recipient and non-blank content exist, asks for
 * confirmation, then sends the mail through the game protocol with no gold or items attached. The
 * dialog closes when MenuObject raises onSendMail or when cancel is pressed.
 */
using UnityEngine;

public class Panel_SendMail : MonoBehaviour {

	[SerializeField]
	private NGUILabel m_Nameinput;
	[SerializeField]
	private NGUILabel m_ContentInput;
	[SerializeField]
	private XUIButton m_SendBtn;
	[SerializeField]
	private XUIButton m_CancelBtn;
	private string recName =string.Empty;
	
	// Use this for initialization
	void Start() 
	{
		MenuObject.Instance.onSendMail +=OnSendMail;
		Init ();
	}

	void OnDestroy()
	{
		MenuObject.Instance.onSendMail -=OnSendMail;
	}

	private void Init()
	{
		m_SendBtn.AddClickDelegate(OnSendClick);
		m_CancelBtn.AddClickDelegate(ClosePanel);
	}

	private void OnSendClick(GameObject tObject)
	{
		// The name only needs to be non-empty, while the content must contain something besides
		// whitespace.
		if (m_Nameinput.text == null || m_Nameinput.text.Length <= 0) {
			PanelManagerCtrl.ShowPopup(StringLoc.Loc("tNameEmpty"));
			return;
		} 
		if (m_ContentInput.text == null || m_ContentInput.text.Trim().Length <= 0) {
			PanelManagerCtrl.ShowPopup(StringLoc.Loc("tMailContentEmpty"));
			return;
		} 
		PanelManagerCtrl.ShowConfirm(StringLoc.Loc("tSureSendTitle"),OnSendMail);
	}

	/// <summary>
	/// This is the confirmation callback; the recipient is read from the label only once the player
	/// answers Yes.
	/// </summary>
	private void OnSendMail(PopupEndResult result)
	{
		if (result == PopupEndResult.Yes) 
		{
			recName = m_Nameinput.text;
			Debug.Log("recName:"+recName);
			RequestSendMail();
		}
	}

	private void RequestSendMail()
	{
		SMailInfo tMinfo=new SMailInfo();
		tMinfo.state =new EMailState();
		tMinfo.type=new EMailType();
		tMinfo.reason=new EMailReason();
		tMinfo.senderID=(int)PlayerInfomation.Instance.CharacterID;
		tMinfo.recvName=recName;
		tMinfo.content=m_ContentInput.text;
		tMinfo.title="you have a mail,Please check ";
		
		vectorInt tGoldVec =new vectorInt();
		tMinfo.itemVec=new vectorItemInfos();
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
			ProtocolGame_SendRequest.SendMail(tMinfo,tGoldVec));
	}
	
	/// <summary>
	/// Handles MenuObject's onSendMail event and is told apart from the confirmation callback by
	/// its empty parameter list.
	/// </summary>
	private void OnSendMail(){
		
		PanelManagerCtrl.DestroyDialog("MailSend_Dlg");
	}

	private void ClosePanel(GameObject tObject)
	{
		PanelManagerCtrl.DestroyDialog("MailSend_Dlg");
	}

	/// <summary>
	/// set send name
	/// </summary>
	/// <param name="pSendName"></param>
	public void Set(string pSendName){
		recName = pSendName;
		m_Nameinput.text=pSendName;
		// Disabling the collider on the label's parent stops the player from editing the preset
		// recipient.
		BoxCollider tB=m_Nameinput.transform.parent.gameObject.GetComponent<BoxCollider>();
		tB.enabled = false;
	}
}
