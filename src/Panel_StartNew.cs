/*
 * Drives the start screen. After the player taps start, it runs the patch sync and then shows one
 * of three screens: the account login panel, a continue panel for the last-used server, or the
 * first-login screen with guest, register, existing-user and Facebook choices. Each login path
 * sets the static LoginType and PlayerInfomation fields, calls ChargeManager.Login and shows a
 * wait indicator. Results come back through MenuObject events that are subscribed in Start and
 * removed in OnDestroy. When the server list arrives, a normal login opens the server-list dialog,
 * while a continue login (LoginType 3) selects the remembered server directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Facebook;

public class Panel_StartNew : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives this panel; the value 3 marks a continue login, which onGetServerlist
    /// uses to skip the server list.
    /// </summary>
    public static int LoginType = 0;//0=guest,1=普通，2=fb
    [SerializeField]
    UnityEngine.Transform
        m_HolderFire;
    [SerializeField]
    XUIButton
        m_StartUpBtn;
    [SerializeField]
    private GameObject m_FirstLoginScreen;
    [SerializeField]
    private XUIButton m_GuestLoginBtn;
    [SerializeField]
    private XUIButton m_RegisterBtn;
    [SerializeField]
    private XUIButton m_ExistingUserBtn;
    [SerializeField]
    private XUIButton m_FbLoginButton;
    [SerializeField]
    private Panel_StartContinue m_StartContinue;
    [SerializeField]
    private GameObject m_LoginPanel;
    [SerializeField]
    private XUIButton m_StartBtn;
    [SerializeField]
    private NGUIInputSaved m_UserNameInput;
    [SerializeField]
    private NGUIInputSaved m_PasswordInput;
    [SerializeField]
    private NGUIInputSaved m_ServerIPInput;
    [SerializeField]
    private NGUICheckbox m_SaveSetting;
    [SerializeField]
    private XUIButton m_LoginCancelBtn;

    [SerializeField]
    private NGUILabel m_StatusText;
    [SerializeField]
    private NGUISlider m_ProgressBar;
    [SerializeField]
    private XUIButton m_RetryButton;
    [SerializeField]
    private GameObject m_StatusPanel;
    [SerializeField]
    private GameObject m_ProgressPanel;

    [SerializeField]
    private NGUITexture m_BgTexture;
    [SerializeField]
    private GameObject m_Logo;

    [SerializeField]
    private List<GameObject> m_FireList = new List<GameObject>();
    /// <summary>
    /// Screen currently shown, read by IBackDelegate: 0 before startup, 1 first-login screen, 2
    /// account login panel, 3 continue panel, 5 patching.
    /// </summary>
    int mUIState;

    /// <summary>
    /// Static flag raised by SwitchPanel when no tutorial starts; nothing in this panel reads it.
    /// </summary>
    public static bool OpenWeb = false;

    private void Start()
    {//执行流程：1初始化事件，2提示并是否要下载补丁包，3检测服务器地址及版本，4更新补丁并ShowLogin，5显示Login和相关东西
        // IsLoggedIn is reset each time this panel starts.
        PlayerInfomation.Instance.IsLoggedIn = false;
        // Every handler added here is removed in OnDestroy; without that the singletons would keep
        // calling into a destroyed panel.
        MenuObject.Instance.onUserLoginOK += On_LoginOK;
        MenuObject.Instance.onGetServerList += onGetServerlist;
        MenuObject.Instance.onUserLoginStatus += onLoginStatus;
        MenuObject.Instance.onConnectServerFailed += onConnectFailed;
        MenuObject.Instance.onWaitTimeOut += onWaitTimeOut;
        PatchManager.Instance.onUpdate += On_PatchUpdate;

        // The back key is routed to IBackDelegate, which acts on mUIState.
        InputManager.Instance.Register(IBackDelegate);
        Init();
        AchievementManager.Init();
    }

    private void OnDestroy()
    {
        MenuObject.Instance.onUserLoginOK-=On_LoginOK;
        MenuObject.Instance.onGetServerList -= onGetServerlist;
        MenuObject.Instance.onUserLoginStatus -= onLoginStatus;
        MenuObject.Instance.onConnectServerFailed -= onConnectFailed;
        MenuObject.Instance.onWaitTimeOut -= onWaitTimeOut;
        PatchManager.Instance.onUpdate -= On_PatchUpdate;
        InputManager.Instance.UnRegister(IBackDelegate);
        // Drops the background texture reference that LoadBgCard set.
        m_BgTexture.mainTexture = null;
    }

    private void Init()
    {
        m_StartBtn.AddClickDelegate(StartDelegate);
        m_StartUpBtn.AddClickDelegate(StartupDelegate);
        m_GuestLoginBtn.AddClickDelegate(GuestLoginDelegate);
        m_RegisterBtn.AddClickDelegate(RegisterDelegate);
        m_RetryButton.AddClickDelegate(RetryDelegate);
        m_FbLoginButton.AddClickDelegate(FBLoginDelegate);
        m_ExistingUserBtn.AddClickDelegate(ExistingUserDelegate);
        m_LoginCancelBtn.AddClickDelegate(CancelLoginPanelDelegate);
        // All login and status panels start hidden; the flow resumes from the startup button, or
        // from the back key while mUIState is still 0.
        m_FirstLoginScreen.SetActive(false);
        m_LoginPanel.SetActive(false);
        m_StatusPanel.SetActive(false);
        m_ProgressPanel.SetActive(false);
        m_RetryButton.gameObject.SetActive(false);
        m_StartContinue.onLogOutPanel += OnLogOutContinue;
        m_StartContinue.onSubmitGame += OnSubimitContinue;
        LoadBgCard();
        // The server address field is shown only when ChargeManager allows the account login
        // panel.
        if (!ChargeManager.Instance.ShowLogin)
            m_ServerIPInput.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns from the continue panel to the first-login screen and hides every other panel.
    /// </summary>
    void OnLogOutContinue()
    {
        mUIState = 1;
        m_FirstLoginScreen.SetActive(true);
        m_LoginPanel.SetActive(false);
        m_StatusPanel.SetActive(false);
        m_ProgressPanel.SetActive(false);
        m_RetryButton.gameObject.SetActive(false);
    }

    private void LoadBgCard()
    {
        // With a single entry in the list, the random pick can only land on that entry.
        string[] tCard = new string[] { "we" };
        int iIndex = NGUITools.RandomRange(0, tCard.Length - 1);
        m_BgTexture.mainTexture = Resources.Load(tCard[iIndex], typeof(Texture)) as Texture;
        CreateFire(iIndex);
    }

    private void CreateFire(int iIndex)
    {
        iIndex = 3;

        // Two copies of the same fire prefab are parented to m_HolderFire at x -517 and 714 with
        // unit scale; m_FireList must hold at least four entries.
        GameObject gObj = Instantiate(m_FireList[iIndex]) as GameObject;
        gObj.transform.parent = m_HolderFire;
        gObj.transform.localPosition = new Vector3(-917f+400f, 0f, 0f);
        gObj.transform.localScale = Vector3.one;

        GameObject gObj2 = Instantiate(m_FireList[iIndex]) as GameObject;
        gObj2.transform.parent = m_HolderFire;
        gObj2.transform.localPosition = new Vector3(1114f - 400f, 0f, 0f);
        gObj2.transform.localScale = Vector3.one;
    }

    void StartDelegate(GameObject gObj)
    {
        OnSubmit();
    }

    void RegisterDelegate(GameObject obj)
    {
        // Registration itself runs in Register_Dlg; this only marks the account type as 2, the
        // value also used by guest and account logins, while Facebook uses 1.
        PlayerInfomation.Instance.UserType = 2;
        PanelManagerCtrl.ShowDialog("Register_Dlg");
    }

    void GuestLoginDelegate(GameObject obj)
    {
        GuestLoginDelegateFunction();
    }

    void GuestLoginDelegateFunction()
    {
        PlayerInfomation.Instance.UserType = 2;
        PlayerInfomation.Instance.IsGuest = true;

        // The wait indicator shown next is hidden again in onGetServerlist, onLoginStatus or
        // onConnectFailed.
        ChargeManager.Instance.Login();
        LoginType = 0;
        PanelManagerCtrl.ShowWait();
        ChargeManager.Instance.PostMessage("guest");
    }

    void ExistingUserDelegate(GameObject obj)
    {
        m_FirstLoginScreen.SetActive(false);
        // State 2 lets the back key close the login panel again through ICancelLoginPanelDelegate.
        mUIState = 2;
        m_LoginPanel.SetActive(true);
    }

    void CancelLoginPanelDelegate(GameObject obj)
    {
        ICancelLoginPanelDelegate();
    }

    private void ICancelLoginPanelDelegate()
    {
        mUIState = 1;
        m_FirstLoginScreen.SetActive(true);
        m_LoginPanel.SetActive(false);
    }

    private void FBLoginDelegate(GameObject obj)
    {
        FBLoginDelegateFunction();
    }

    private void FBLoginDelegateFunction()
    {
        // An already valid Facebook session logs in at once, with the Facebook user id as UserName
        // and the access token as Password. Otherwise FB.Login asks for email and publish
        // permissions, and onFBLogin finishes the same steps. If the SDK is not initialized, only
        // a failure popup is shown.
        PlayerInfomation.Instance.IsGuest = false;
        LoginType = 2;
        //silent login
        if (FB.IsInitialized)
        {
            if (FB.IsLoggedIn)
            {
                PlayerInfomation.Instance.UserType = 1;
                PlayerInfomation.Instance.UserName = FB.UserId;
                PlayerInfomation.Instance.Password = FB.AccessToken;
                ChargeManager.Instance.Login();
                PanelManagerCtrl.ShowWait();
            }
            else
            {
                FB.Login("email,publish_actions", onFBLogin);
            }
        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tLoginFail"), null);
        }
    }

    private void onFBLogin(FBResult res)
    {
        // On error only a log line is written: no popup or wait indicator appears and the current
        // screen stays as it is.
        if (res.Error != null)
        {
            LogManager.Log_Error("FB Error: " + res.Error);
        }
        else
        {
            LogManager.Log_Debug(res.Text);
            PlayerInfomation.Instance.UserType = 1;
            PlayerInfomation.Instance.UserName = FB.UserId;
            PlayerInfomation.Instance.Password = FB.AccessToken;
            ChargeManager.Instance.Login();
            PanelManagerCtrl.ShowWait();
        }
    }

    void OnSubimitContinue()
    {
        // Replays the login type stored under KEY_LoginType: 0 is guest, 2 is Facebook, and 1 or 3
        // is an account login flagged as continue (LoginType 3) using the saved inputs. Any other
        // stored value does nothing. Without a stored type it falls back to a plain account login
        // (LoginType 1).
        if (PlayerPrefs.HasKey(PlayerInfomation.Instance.KEY_LoginType))
        {
            int d = PlayerPrefs.GetInt(PlayerInfomation.Instance.KEY_LoginType);
            if (d == 0)
            {
                GuestLoginDelegateFunction();
            }
            else if (d == 1 || d == 3)
            {
                OnSubmitContinueFunction();
            }
            else if (d == 2)
            {
                FBLoginDelegateFunction();
            }
        }
        else
        {
            OnSubmit();
        }
    }

    private void OnSubmit()
    {
        LoginType = 1;
        RequestLogin();
    }

    private void OnSubmitContinueFunction()
    {
        // LoginType 3 makes onGetServerlist reconnect to the remembered server instead of opening
        // the server list.
        LoginType = 3;
        RequestLogin();
    }

    /// <summary>
    /// Inputs are saved and PlayerPrefs flushed before login, so the typed values persist even if
    /// login later fails; the password only when save-settings is checked.
    /// </summary>
    private void RequestLogin()
    {
        m_UserNameInput.Save();
        if (m_SaveSetting.isChecked)
            m_PasswordInput.Save();
        m_ServerIPInput.Save();

        PlayerInfomation.Instance.IsGuest = false;
        PlayerPrefs.Save();
        // The values are taken from the input fields as they stand, whether or not they were
        // saved.
        PlayerInfomation.Instance.UserName = m_UserNameInput.text;
        PlayerInfomation.Instance.Password = m_PasswordInput.text;

        if (m_ServerIPInput.text.Contains(":"))
        {
            string[] s = m_ServerIPInput.text.Split(':');
            ChargeManager.Instance.ServerIP = s[0];
            ChargeManager.Instance.ServerPort = short.Parse(s[1]);
        }
        else
        {
            ChargeManager.Instance.ServerIP = m_ServerIPInput.text;
            ChargeManager.Instance.ServerPort = 7001;
        }

        PlayerInfomation.Instance.UserType = 2;
        ChargeManager.Instance.Login();
        PanelManagerCtrl.ShowWait();
    }

    private void On_LoginOK()
    {
        // On success everything, the password included, is saved only when save-settings is
        // checked; RequestLogin has already saved the user name and address regardless.
        if (m_SaveSetting.isChecked)
        {//保存登录信息
            m_UserNameInput.Save();
            m_PasswordInput.Save();
            m_ServerIPInput.Save();
        }

        SwitchPanel();
    }
    private void SwitchPanel()
    {
        // StartTutorial decides from TutorialState whether a tutorial runs; if one does,
        // tutor_start is posted, otherwise OpenWeb is raised. TutorialState 0 then goes straight
        // to the battle scene and any other value goes to the main menu.
        if (TutorialManager.Instance.StartTutorial(PlayerInfomation.Instance.TutorialState))
            ChargeManager.Instance.PostMessage("tutor_start");
        else
            OpenWeb = true;

        if (PlayerInfomation.Instance.TutorialState == 0)
        {
            PlayerInfomation.Instance.MapID = 10000;//可以没有，因为在副本界面，我们会直接请求副本信息
            UIManager.LoadScene("Menu_Battle");
        }
        else
            UIManager.LoadScene("Menu_Main");
    }
    void StartupDelegate(GameObject obj)
    {
        IStartupDelegate();
    }
    void onPackageCheckEnd(int res)
    {
        // Only result 0 continues into the patch step; other results leave the screen unchanged.
        if (res==0)
        {
            IStartupDelegate();
        }
    }

    void IStartupDelegate()
    {
        m_StartUpBtn.gameObject.SetActive(false);
        m_StatusPanel.SetActive(true);
        // The coroutine is started by its name string, so renaming patch breaks this call and the
        // one in RetryDelegate.
        StartCoroutine("patch");
    }

    System.Collections.IEnumerator patch()//补丁
    {
        mUIState = 5;

        bool doPatch = true;

        if (doPatch)
        {
            m_StatusText.text = StringLoc.Loc("tLoginCheck");
            PatchManager.Instance.Sync();
            // Yields one frame at a time while the sync runs and no error is flagged; the progress
            // panel then opens only if the patch has not finished yet.
            while (PatchManager.Instance.syncing && !PatchManager.Instance.patchError)
            {
                yield return null;
            }

            if (!PatchManager.Instance.patchFinished)
            {
                m_ProgressPanel.SetActive(true);
            }

            // Polls once a second until patchFinished, and only then checks patchError; an error
            // shows the retry button and ends the coroutine.
            while (!PatchManager.Instance.patchFinished)
            {
                m_StatusText.text = StringLoc.Loc("tLoginUpdate");
                yield return new WaitForSeconds(1f);
            }

            if (PatchManager.Instance.patchError)
            {
                onPatchError(StringLoc.Loc("tLoginPatchError"));
                yield break;
            }
        }

        m_ProgressPanel.SetActive(false);
        m_StatusPanel.SetActive(false);

        // After patching, the next screen is picked: the login panel when ShowLogin is set, the
        // continue panel when a recent server and nickname are stored, or else the first-login
        // screen.
        if (ChargeManager.Instance.ShowLogin)
        {
            mUIState = 2;
            m_LoginPanel.SetActive(true);
        }
        else
        {
            // Both the remembered server id and the nickname must be present and non-empty; an
            // empty string counts as missing.
            if (PlayerPrefs.HasKey("kRecentServerID") && PlayerPrefs.GetString("kRecentServerID").Length > 0 && PlayerPrefs.HasKey("KNickName") && PlayerPrefs.GetString("KNickName").Length > 0)
            {
                LogManager.Log_Debug("kRecentServerID:" + PlayerPrefs.GetString("kRecentServerID") + "");
                ShowContunie();
            }
            else
            {
                mUIState = 1;
                m_FirstLoginScreen.SetActive(true);
            }
        }
        yield break;
    }

    private void ShowContunie()
    {
        // State 3 lets the back key log out of the continue panel through OnLogOutContinue.
        mUIState = 3;
        m_StartContinue.gameObject.SetActive(true);
        m_StartContinue.Hide(true);
    }

    void RetryDelegate(GameObject obj)
    {
        // The retry button hides itself, and the whole patch coroutine runs again from the sync
        // step.
        obj.SetActive(false);
        StartCoroutine("patch");
    }

    private void On_PatchUpdate(int state, int complete, int max, float progress)
    {
        // Only state 0 or below moves the bar, and a max of 0 leaves it untouched. The value is
        // (complete + 1) / max, so complete 4 of max 10 shows 0.5 and the last item (complete 9)
        // fills the bar to 1.
        if (state > 0)
            return;

        if (max > 0)
            m_ProgressBar.sliderValue = (complete + 1f) / max;
    }

    private void onPatchError(string status)
    {
        // The progress panel closes but the status panel stays open, showing the message next to
        // the retry button.
        m_StatusText.text = status;
        m_RetryButton.gameObject.SetActive(true);
        m_ProgressPanel.SetActive(false);
    }

    //LoginType:0=Guest,3=Continue,1&2 FB与普通
    //MenuObject调用
    private void onGetServerlist(string json)
    {
        Debug.LogError("json:" + json + "LoginType:" + LoginType);
        // Every reply first clears the wait indicator, both login screens and the continue panel.
        PanelManagerCtrl.HideWait();
        m_LoginPanel.SetActive(false);
        m_FirstLoginScreen.SetActive(false);
        m_StartContinue.HideAndCanAccect();

        if (LoginType != 3)//服务器选择正常显示
        {
            JSONArray ja = JSONConvert.DeserializeArray(json);
            NGUITools.SetActive(m_Logo.gameObject, false);
            PanelManagerCtrl.ShowDialog("ServerList_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_ServerList>("ServerList_Dlg").Set(ja);
        }
        else//如果是continue,显示的时候查找continue服务器
        {
            JSONArray ja = JSONConvert.DeserializeArray(json);
            // Stays empty when no recent server is stored.
            string tValue = string.Empty;

            // For a continue login the recent server is matched by its id string. If none matches,
            // the server list is shown instead.
            if (PlayerPrefs.HasKey("kRecentServerID"))
                tValue = PlayerPrefs.GetString("kRecentServerID");
            bool found = false;

            foreach (JSONObject jo in ja)
            {
                // The id is compared as text with the stored value. On a match, the server's name
                // and id are copied into PlayerInfomation and SelectServer receives the id parsed
                // as an int; only the first match is used.
                if (jo["id"].ToString() == tValue)
                {
                    PanelManagerCtrl.ShowWait();
                    Panel_SelectServerFail.m_NickName = ServerListItem.GetRoleNickName(jo);
                    PlayerInfomation.Instance.ServerName = jo["name"].ToString();
                    PlayerInfomation.Instance.ServerID = jo["id"].ToString();
                    ChargeManager.Instance.SelectServer(int.Parse(jo["id"].ToString()));
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                NGUITools.SetActive(m_Logo.gameObject, false);
                PanelManagerCtrl.ShowDialog("ServerList_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_ServerList>("ServerList_Dlg").Set(ja);
            }
        }
    }

    private void onLoginStatus(string status)
    {
        // Any status text is shown as a popup and the screen returns to first login; if the text
        // equals the localized maintenance message, the maintenance page also opens in the
        // browser.
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(status, null);
        ShowLogin();
        if (status == StringLoc.Loc("tLoginMaintenance"))
        {
            Browser.Open(GameEnum.PROMO_URL + "maintenance.html");
        }
    }

    private void onConnectFailed()
    {
        PanelManagerCtrl.HideWait();
        // A connection failure opens SelectServerFail_Dlg over the reset first-login screen.
        PanelManagerCtrl.ShowDialog("SelectServerFail_Dlg");
        ShowLogin();
    }

    private void onWaitTimeOut()
    {
        // A timeout only resets the screens back to first login.
        ShowLogin();
    }

    private void IBackDelegate()
    {
        // State 0 starts the patch as if the startup button were tapped, 3 hides the continue
        // panel and returns to first login, 1 asks to quit and 2 closes the login panel; state 5
        // and any other value ignore the key.
        if (mUIState == 0)
        {
            IStartupDelegate();
        }
        else if (mUIState == 3)
        {
            //退出，停止逻辑
            m_StartContinue.Hide(false);
            OnLogOutContinue();
        }
        else if (mUIState == 1)
        {
            PanelManagerCtrl.ShowDialog("Quit_Dlg");
        }
        else if (mUIState == 2)
        {
            ICancelLoginPanelDelegate();
        }
    }

    public void ShowLogin()
    {
        // Reset used by the login callbacks: turns the logo back on, shows the first-login screen,
        // and hides the login, status and progress panels, the retry button and the continue
        // panel.
        NGUITools.SetActive(m_Logo.gameObject, true);
        m_FirstLoginScreen.SetActive(true);
        m_LoginPanel.SetActive(false);
        m_StatusPanel.SetActive(false);
        m_ProgressPanel.SetActive(false);
        m_RetryButton.gameObject.SetActive(false);
        m_StartContinue.Hide(false);
    }
}
