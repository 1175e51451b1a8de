/*
 * A start screen that checks for patches and then logs in. The start-up button hides itself and
 * runs the patch coroutine: it waits for the sync, polls once a second until patching ends, then
 * shows a retry button on error or calls ChargeManager.Login. Login success, from the login event
 * or from submitting the form, saves the inputs when the checkbox is checked and loads Menu_Main.
 * Retry reruns the patch after a patch error and otherwise logs in again with a 60-second wait,
 * while patch events drive the progress bar.
 */
using UnityEngine;
using System.Collections;

public class Panel_Start : MonoBehaviour {
	[SerializeField]
	Transform m_Logo;
	[SerializeField]
	XUIButton m_StartBtn;
    [SerializeField]
    XUIButton m_StartUpBtn;
	
	[SerializeField]
	GameObject m_LoginPanel;
	[SerializeField]
	NGUIInputSaved m_UserNameInput;
	[SerializeField]
	NGUIInputSaved m_PasswordInput;
	
	[SerializeField]
	GameObject m_ServerIPPanel;
	[SerializeField]
	NGUIInputSaved m_ServerIPInput;
	[SerializeField]
	NGUICheckbox m_SaveSetting;
	
	[SerializeField]
	NGUILabel m_StatusText;
	[SerializeField]
	NGUISlider m_ProgressBar;
	
	[SerializeField]
	GameObject m_StatusPanel;
	[SerializeField]
	GameObject m_ProgressPanel;
	[SerializeField]
	XUIButton m_RetryButton;

    void Start()
    {
        m_StartUpBtn.AddClickDelegate(StartupDelegate);
        m_StartBtn.AddClickDelegate(StartDelegate);
        m_RetryButton.AddClickDelegate(RetryDelegate);
        MenuObject.Instance.onUserLoginOK += On_LoginOK;


        PatchManager.Instance.onUpdate += On_PatchUpdate;

        // Each entry to this screen marks the player as logged out.
        PlayerInfomation.Instance.IsLoggedIn = false;
    }

    void OnDestroy()
    {
        MenuObject.Instance.onUserLoginOK -= On_LoginOK;
        PatchManager.Instance.onUpdate -= On_PatchUpdate;
    }

    private void StartupDelegate(GameObject obj)
    {
        m_StartUpBtn.gameObject.SetActive(false);
        OnPackageDownloadComplete(0);
    }

    void OnPackageDownloadComplete(int result)
    {
        // The login form is shown when ShowLogin is set, otherwise only the status panel.
        m_LoginPanel.SetActive(ChargeManager.Instance.ShowLogin);
        m_StatusPanel.SetActive(!ChargeManager.Instance.ShowLogin);

        StartCoroutine("patch");
    }

    IEnumerator patch()
    {
        // 检查更新
        bool doPatch = true;

        if (doPatch)
        {
            m_StatusText.text = StringLoc.Loc("tLoginCheck");

            PatchManager.Instance.Sync();
            // Sync is awaited every frame, and patch completion is then polled once per second.
            while (PatchManager.Instance.syncing)
                yield return null;

            m_ProgressPanel.SetActive(true);
            while (!PatchManager.Instance.patchFinished)
            {
                m_StatusText.text = StringLoc.Loc("tLoginUpdate");
                yield return new WaitForSeconds(1.0f);
            }

            // On a patch error the status update brings up the retry button, and the coroutine
            // ends before login.
            if (PatchManager.Instance.patchError)
            {
                On_LoginStatusUpdate(StringLoc.Loc("tLoginPatchError"));
                yield break;
            }
        }

        m_ProgressPanel.SetActive(false);
        m_StatusText.text = StringLoc.Loc("tLoginVerify");

        // 登录
        ChargeManager.Instance.Login();
    }

    IEnumerator loginWaitCoroutine()
    {
        // Uses unscaled real time and only waits; On_LoginStatusUpdate stops it on the maintenance
        // status.
        float t = Time.realtimeSinceStartup + 60.0f;
        while (Time.realtimeSinceStartup < t)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Inputs are saved and flushed to PlayerPrefs before use; the password only when the checkbox is checked.
    /// </summary>
    void OnSubmit()
    {
        m_UserNameInput.Save();
        if (m_SaveSetting.isChecked)
            m_PasswordInput.Save();
        m_ServerIPInput.Save();

        PlayerPrefs.Save();

        PlayerInfomation.Instance.UserName = m_UserNameInput.text;
        PlayerInfomation.Instance.Password = m_PasswordInput.text;
        ChargeManager.Instance.ServerIP = m_ServerIPInput.text;
        // The server port is always 7001, whatever was typed.
        ChargeManager.Instance.ServerPort = 7001;
        // Calls the login-success path directly, which saves the inputs again when the checkbox is
        // checked and loads the main menu.
        On_LoginOK();
    }

    void StartDelegate(GameObject obj)
    {
        OnSubmit();
    }

    void On_LoginOK()
    {
        if (m_SaveSetting.isChecked)
        {
            m_UserNameInput.Save();
            m_PasswordInput.Save();
            m_ServerIPInput.Save();
        }

        SwitchPanel();
    }

    void SwitchPanel()
    {
        UIManager.LoadScene("Menu_Main");
    }

    void RetryDelegate(GameObject obj)
    {
        // obj is the clicked retry button, so it hides itself until the next failure shows it.
        obj.SetActive(false);

        if (PatchManager.Instance.patchError)
        {
            StartCoroutine("patch");
        }
        else
        {
            ChargeManager.Instance.Login();
            StartCoroutine("loginWaitCoroutine");
            m_StatusText.text = StringLoc.Loc("tLoginVerify");
        }
    }

    void On_PatchUpdate(int state, int complete, int max, float progress)
    {
        // Only states of zero or less move the bar: complete 4 of max 10 gives 0.5.
        if (state > 0)
            return;

        if (max > 0)
            m_ProgressBar.sliderValue = (complete + 1) / (float)max;
    }

    /// <summary>
    /// Status strings are compared with the localized texts, so callers must pass the same
    /// StringLoc.Loc values.
    /// </summary>
    void On_LoginStatusUpdate(string status)
    {
        m_StatusText.text = status;

        if (status == StringLoc.Loc("tLoginMaintenance"))
            StopCoroutine("loginWaitCoroutine");

        if (status == StringLoc.Loc("tLoginVerify"))
            StartCoroutine("loginWaitCoroutine");

        if (status == StringLoc.Loc("tLoginFail") || status == StringLoc.Loc("tLoginPatchError"))
        {
            m_RetryButton.gameObject.SetActive(true);
            m_ProgressPanel.SetActive(false);
        }
    }
}
