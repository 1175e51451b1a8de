/*
 * Runs the account registration dialog: the register button checks the typed email and password,
 * then a coroutine posts them to a login server and acts on its plain-text reply. The IsGuest
 * property, which callers set, picks the guest endpoint or the normal one and decides what happens
 * after success, while the title reads the player record's guest flag instead. On success the
 * credentials are stored on the player record and saved locally before the dialog is destroyed.
 */
using UnityEngine;
using System;
using System.Collections;

public class Panel_Register : MonoBehaviour {

	public bool IsGuest{ get; set;}
	[SerializeField]
	private NGUILabel m_Title;
	[SerializeField]
	private NGUIInputSaved m_UserNameInput;
	[SerializeField]
	private NGUIInputSaved m_PasswordInput;
	[SerializeField]
	private NGUIInput m_PasswordRepeatInput;
	[SerializeField]
	private NGUIInput m_NicknameInput;
	[SerializeField]
	private XUIButton m_RegisterBtn;
	[SerializeField]
	private XUIButton m_CancelBtn;

	void Start () {
		m_RegisterBtn.AddClickDelegate( submitDelegate);
		m_CancelBtn.AddClickDelegate( cancelDelegate);
		Init();
	}

	private void Init()
	{
		if (PlayerInfomation.Instance.IsGuest) {
			m_Title.text=StringLoc.Loc("UI_RegisterNewAccount2");
		} else {
			m_Title.text=StringLoc.Loc("UI_RegisterNewAccount1");
		}
	}

	private void cancelDelegate(GameObject obj)
	{
		PanelManagerCtrl.DestroyDialog("Register_Dlg");
	}
	
	private void submitDelegate(GameObject obj)
	{
		// Checks run in order and stop at the first failure, so a mismatched password is reported
		// even when the name is also malformed.
		if (m_PasswordInput.text != m_PasswordRepeatInput.text) {
			PanelManagerCtrl.ShowPopup(StringLoc.Loc("tPasswordRepeatError1"));
			return;
		}

		// A name passes only with at least one '@' and no space; for example 'a@b' passes, while
		// 'a b@c' and 'ab' fail.
		if (!m_UserNameInput.text.Contains ("@")|| m_UserNameInput.text.Contains (" ")) {
			PanelManagerCtrl.ShowPopup(StringLoc.Loc("tUserNameFormatError"));
			return;
		}

		Panel_StartNew.LoginType=1;
		PanelManagerCtrl.ShowWait();
		StartCoroutine( registerCoroutine());
	}

	private IEnumerator registerCoroutine()
	{
		WWWForm form = new WWWForm();
		form.AddField("plat", "lornerio");
		form.AddField("account", m_UserNameInput.text);
		form.AddField("password", m_PasswordInput.text);
		WWW wwwGetQuest;

		// The guest branch adds the locally stored guest account and posts to the guest endpoint;
		// only the normal branch sends ChargeManager a register message.
		if (IsGuest) {
			form.AddField("guest",PlayerPrefs.GetString("KEY_GuestAccount"));
			wwwGetQuest = new WWW(ChargeManager.Instance.LoginURL+"/game_guest_register.php", form);
		} else {
			wwwGetQuest = new WWW(GameEnum.LoginURL+"/game_register.php", form);
			ChargeManager.Instance.PostMessage("register");
		}

		yield return wwwGetQuest;
		if (wwwGetQuest.error != null) {
			string desc = "SystemError";
			LogManager.Log_Error ("server list Error: " + wwwGetQuest.error);
			PanelManagerCtrl.HideWait();
			PanelManagerCtrl.ShowPopup(StringLoc.Loc("tCannotConnectserver"));
		} else if (wwwGetQuest.text == "success") {
			PlayerInfomation.Instance.UserName = m_UserNameInput.text;
			PlayerInfomation.Instance.Password = m_PasswordInput.text;
			m_UserNameInput.Save();
			m_PasswordInput.Save();
			PlayerPrefs.Save();
			if (IsGuest) {
				PanelManagerCtrl.HideWait();
				PanelManagerCtrl.ShowDialog("Banding_Dlg");
				PanelManagerCtrl.GetDialogComponent<Panel_Txt>("Banding_Dlg").Set(StringLoc.Loc("tBandingtips"));
				Panel_StartNew.LoginType=1;
				PlayerInfomation.Instance.IsGuest = false;
				PlayerInfoDataTool.SaveNickNameInLocal();
				MenuObject.Instance.BandingOK();
			}else{
				// Outside the guest case the wait indicator is not hidden here, and control passes
				// to ChargeManager's login.
				ChargeManager.Instance.Login();
			}
			PlayerPrefs.DeleteKey("KEY_GuestAccount");
			PanelManagerCtrl.DestroyDialog("Register_Dlg");
		} else {
			PanelManagerCtrl.HideWait();
			if (wwwGetQuest.text == "email_used"){
				PanelManagerCtrl.ShowPopup(StringLoc.Loc("tUserNameUsed"));
			}else{
				// Replies other than the known codes are shown to the player as received.
				PanelManagerCtrl.ShowPopup(wwwGetQuest.text);
			}
		}
	}
}
