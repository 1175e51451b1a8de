/*
 * Runs the web-based login and Google Play billing flow for the client, and sends analytics events
 * to Facebook, Amplitude and Adjust. Login first fetches a login base URL, then registers or logs
 * in a guest or a normal account, which returns a user id, a token and a server list. Choosing a
 * server posts to that base URL and gets back a "host:port" string, which the socket module then
 * connects to. Purchases go to Google Play, and each receipt is posted to the base URL; the
 * product is consumed only after the server accepts it. All requests run as coroutines on
 * ChargeManager.Instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

/// <summary>
/// ChargeHandler implementation whose state lives in its private fields: the login base URL, the
/// token, the selected server id and the last charged id.
/// </summary>
public class ChargeWeb : ChargeHandler
{
    private const string GETAPI_URL = "http://tg3.example/get_api_address.php";

    /// <summary>
    /// Empty until requestAPICoroutine stores the server's reply, and Login and ReConnect test for
    /// exactly string.Empty to decide whether that fetch runs first. Every later request path is
    /// built by appending a php page name to this value.
    /// </summary>
    private string LOGIN_URL = string.Empty;

    public const string KEY_GuestAccount = "KEY_GuestAccount";

    /// <summary>
    /// Set only by parseServerList from a successful login reply. LoginServer sends a token request
    /// while this is empty and a token login once it is set.
    /// </summary>
    private string m_Token = string.Empty; // login token

    /// <summary>
    /// Holds the selected server id; -1 means none. Login resets it, but ReConnect keeps it, so
    /// after a reconnect parseServerList can log straight back into the same server.
    /// </summary>
    private string m_APIUrl = string.Empty;

    private int m_ChargeID;

    private int m_ServerID = -1;

    #region ChargeHandler implements

    public override string DefaultNickName
    {
        get { return string.Empty; }
    }

    /// <summary>
    /// Always false here, so Login and ReConnect always take the HTTP login branch and never the
    /// direct socket Connect branch.
    /// </summary>
    public override bool ShowLogin
    {
        get { return false; }
    }

    public override string CurrencyName
    {
        get { return GameEnum.CurrencyName;}
    }

    public override string LoginURL
    {
        get
        {
            return LOGIN_URL;
        }
    }

    /// <summary>
    /// Sets UserType to 2, which sends normalLoginCoroutine down the account/password branch. It
    /// also subscribes onLoginOK, starts the analytics SDKs and initialises Google Play billing.
    /// The billing event handlers are attached before GoogleIAB.init runs.
    /// </summary>
    public override void Init()
    {
        PlayerInfomation.Instance.UserType = 2;
        MenuObject.Instance.onUserLoginOK += onLoginOK;
        // ActivateApp can only be called after the Facebook SDK is initialised, so when init is
        // still needed it is called from the init callback.
        if (FB.IsInitialized)
            FB.ActivateApp();
        else
            {
            FB.Init(delegate ()
                {
                    FB.ActivateApp();
                });
        }
        AchievementManager.Init();
        iRate.Init();

        Amplitude.Instance.init("YOUR_AMPLITUDE_API_KEY");

        string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIAB.init(key);
    }

    /// <summary>
    /// Same branching as Login, except that m_ServerID is not reset. That lets a reconnect reach
    /// the previously chosen server automatically through parseServerList.
    /// </summary>
    public override void ReConnect()
    {
        if (!ShowLogin)
        {
            if (LOGIN_URL == string.Empty)
            {
                // reconnect maybe network issue so get api address again
                ChargeManager.Instance.StartCoroutine(requestAPICoroutine());
            }
            else if (PlayerInfomation.Instance.IsGuest)
            {
                if (!PlayerPrefs.HasKey(KEY_GuestAccount))
                {
                    ChargeManager.Instance.StartCoroutine(guestRegisterCoroutine());
                }
                else
                {
                    ChargeManager.Instance.StartCoroutine(guestLoginCoroutine());
                }
            }
            else
            {
                ChargeManager.Instance.StartCoroutine(normalLoginCoroutine());
            }
        }
        else
        {
            // reconnect
            CS_Main.Instance.g_commModule.Connect(ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
        }
    }

    /// <summary>
    /// Entry point for login. Resetting m_ServerID to -1 makes parseServerList only show the server
    /// list and not auto-login. If LOGIN_URL is not known yet, requestAPICoroutine fetches it and
    /// then calls Login again, which takes one of the account branches. A guest with no stored
    /// account is registered first, and registration chains into guest login.
    /// </summary>
    public override void Login()
    {
        m_ServerID = -1;
        if (!ShowLogin)
        {
            if (LOGIN_URL == string.Empty)
            {
                // need request access api first
                ChargeManager.Instance.StartCoroutine(requestAPICoroutine());
            }
            else if (PlayerInfomation.Instance.IsGuest)
            {
                if (!PlayerPrefs.HasKey(KEY_GuestAccount))
                {
                    ChargeManager.Instance.StartCoroutine(guestRegisterCoroutine());
                }
                else
                {
                    ChargeManager.Instance.StartCoroutine(guestLoginCoroutine());
                }
            }
            else
            {
                ChargeManager.Instance.StartCoroutine(normalLoginCoroutine());
            }
        }
        else
        {
            CS_Main.Instance.g_commModule.Connect(ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
        }
    }

    /// <summary>
    /// Posts the client version code to get the login base URL. A network error reports a
    /// connection failure. The literal reply "INVALID_VERSION" shows the version-fail popup and
    /// stops the flow. Any other text, even an empty string, is stored as LOGIN_URL; an empty reply
    /// would leave LOGIN_URL empty, so the recursive Login would request it again.
    /// </summary>
    IEnumerator requestAPICoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("version", CheckDataResPack.VERSION_CODE);
        WWW wwwPostQuest = new WWW(GETAPI_URL, form);
        yield return wwwPostQuest;
        if (wwwPostQuest.error != null)
        {
            LogManager.Log_Error("error:" + wwwPostQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            LogManager.Log_Info("request api:" + wwwPostQuest.text);
            if (wwwPostQuest.text == "INVALID_VERSION")
            {
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tLoginVersionFail"), null);
            }
            else
            {
                LOGIN_URL = wwwPostQuest.text;
                Login();
            }
        }
    }

    /// <summary>
    /// Logs in a non-guest account and hands the reply to parseServerList. When UserType is 1,
    /// UserName and Password are sent as the Facebook uid and access token. Any other type sends
    /// them as account and password.
    /// </summary>
    IEnumerator normalLoginCoroutine()
    {
        WWWForm form = new WWWForm();
        if (PlayerInfomation.Instance.UserType == 1) //facebook
        {
            form.AddField("plat", "facebook");
            form.AddField("uid", PlayerInfomation.Instance.UserName);
            form.AddField("access_token", PlayerInfomation.Instance.Password);
        }
        else
        {
            form.AddField("plat", "lornerio");
            form.AddField("account", PlayerInfomation.Instance.UserName);
            form.AddField("password", PlayerInfomation.Instance.Password);
        }

        WWW wwwGetQuest = new WWW(LOGIN_URL + "/game_login.php", form);
        yield return wwwGetQuest;
        if (wwwGetQuest.error != null)
        {
            string desc = "SystemError";
            LogManager.Log_Error("server list Error: " + wwwGetQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            parseServerList(wwwGetQuest.text);
        }
    }

    /// <summary>
    /// Creates a guest account. A non-empty reply is saved under KEY_GuestAccount and flushed with
    /// PlayerPrefs.Save before guest login starts, so the account survives a restart. An empty
    /// reply ends the flow silently, with no error shown.
    /// </summary>
    IEnumerator guestRegisterCoroutine()
    {
        WWWForm form = new WWWForm();
        
        form.AddField("plat", "lornerio");
        WWW wwwGetQuest = new WWW(LOGIN_URL + "/game_guest_create.php", form);
        yield return wwwGetQuest;
        if (wwwGetQuest.error != null)
        {
            string desc = "SystemError";
            LogManager.Log_Error("server list Error: " + wwwGetQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            LogManager.Log_Debug("guest account received");
            if (wwwGetQuest.text != string.Empty)
            {
                PlayerPrefs.SetString(KEY_GuestAccount, wwwGetQuest.text);
                PlayerPrefs.Save();
                ChargeManager.Instance.StartCoroutine(guestLoginCoroutine());
            }
        }
    }

    /// <summary>
    /// Reads the guest account id from PlayerPrefs into UserName and posts it; the reply goes to
    /// parseServerList just like a normal login.
    /// </summary>
    IEnumerator guestLoginCoroutine()
    {
        PlayerInfomation.Instance.UserName = PlayerPrefs.GetString(KEY_GuestAccount);
        WWWForm form = new WWWForm();
        form.AddField("plat", "lornerio");
        form.AddField("account", PlayerInfomation.Instance.UserName);
        WWW wwwGetQuest = new WWW(LOGIN_URL + "/game_guest_login.php", form);
        yield return wwwGetQuest;
        if (wwwGetQuest.error != null)
        {
            string desc = "SystemError";
            LogManager.Log_Error("server list Error: " + wwwGetQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            parseServerList(wwwGetQuest.text);
        }
    }

    /// <summary>
    /// Parses a login reply and branches on its "state" field. On "success" it stores the uid and
    /// token. If a server was already selected (m_ServerID &gt; 0 after a ReConnect), it starts
    /// loginCoroutine, but only when that id is in the returned list. The list is always passed on
    /// to the menu. "validate_failed" reuses the no-account message, and any unrecognised state
    /// shows the maintenance message. Malformed JSON or a missing key throws, and the catch turns
    /// that into a connection failure.
    /// </summary>
    void parseServerList(string desc)
    {
        try
        {
            JSONObject jsonList = JSONConvert.DeserializeObject(desc);
            if (jsonList["state"].ToString() == "success")
            {
                PlayerInfomation.Instance.UserID = jsonList["uid"].ToString();
                m_Token = jsonList["token"].ToString();
                // Ids are compared as strings, so a selected id of 3 matches a server entry whose
                // "id" prints as "3".
                if (m_ServerID > 0)
                {
                    // login
                    JSONArray serverList = JSONConvert.DeserializeArray(jsonList["server"].ToString());

                    foreach (JSONObject server in serverList)
                    {
                        if (server["id"].ToString() == m_ServerID.ToString())
                        {
                            ChargeManager.Instance.StartCoroutine(loginCoroutine());
                            break;
                        }
                    }
                }
                MenuObject.Instance.On_GetServerList(jsonList["server"].ToString());
            }
            else if (jsonList["state"].ToString() == "no_account")
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailAccount"));
            }
            else if (jsonList["state"].ToString() == "password_error")
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailPwd"));
            }
            else if (jsonList["state"].ToString() == "block_user")
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailBlock"));
            }
            else if (jsonList["state"].ToString() == "validate_failed")
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFailAccount"));
            }
            else
            {
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginMaintenance"));
            }
        }
        catch
        {
            MenuObject.Instance.On_ConnectServerFailed();
        }
    }

    /// <summary>
    /// Called when the user picks a server; the id is stored before loginCoroutine reads it into
    /// the request.
    /// </summary>
    public override void SelectServer(int id)
    {
        m_ServerID = id;
        ChargeManager.Instance.StartCoroutine(loginCoroutine());
    }

    /// <summary>
    /// Posts the uid, user type, token and server id. The reply can move the player to another
    /// server through "new_server", which overwrites both m_ServerID and PlayerInfomation.ServerID.
    /// It can also ask for an account merge (merge == "1"). Otherwise the reply carries the
    /// "host:port" string for Links. A missing "merge" or "server_info" key, or a bad number,
    /// throws and is reported as a connection failure.
    /// </summary>
    IEnumerator loginCoroutine()
    {
        WWWForm form = new WWWForm();

        form.AddField("uid", PlayerInfomation.Instance.UserID.ToString());
        form.AddField("type", PlayerInfomation.Instance.UserType.ToString());
        form.AddField("token", m_Token);
        form.AddField("server", m_ServerID.ToString());

        WWW wwwGetQuest = new WWW(LOGIN_URL + "/message.php", form);
        yield return wwwGetQuest;
        string desc = string.Empty;
        if (wwwGetQuest.error != null)
        {
            desc = "SystemError";
            LogManager.Log_Error("login Error: " + wwwGetQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            desc = wwwGetQuest.text;
            LogManager.Log_Debug("login json: " + wwwGetQuest.text);
            try
            {
                JSONObject json = JSONConvert.DeserializeObject(desc);

                if (json.ContainsKey("new_server"))
                {
                    m_ServerID = int.Parse(json["new_server"].ToString());
                    PlayerInfomation.Instance.ServerID = m_ServerID.ToString();
                }

                if (json["merge"].ToString() == "1")
                {
                    // need to input server Name
                    MenuObject.Instance.On_ServerMergeNotify(json["account"].ToString());
                }
                else
                {
                    Links(json["server_info"].ToString());
                }
            }
            catch
            {
                MenuObject.Instance.On_ConnectServerFailed();
            }
        }
    }

    /// <summary>
    /// Posts the user-entered server name together with the current m_ServerID as "new_server" to
    /// the merge page. Apart from the "state" check, a successful reply is handled like
    /// loginCoroutine, by passing "server_info" to Links.
    /// </summary>
    IEnumerator mergeserverCoroutine(string servername)
    {
        WWWForm form = new WWWForm();

        form.AddField("uid", PlayerInfomation.Instance.UserID.ToString());
        form.AddField("type", PlayerInfomation.Instance.UserType.ToString());
        form.AddField("token", m_Token);
        form.AddField("server_name", servername);
        form.AddField("new_server", m_ServerID.ToString());

        WWW wwwGetQuest = new WWW(LOGIN_URL + "/merge_account.php", form);
        yield return wwwGetQuest;
        string desc = string.Empty;
        if (wwwGetQuest.error != null)
        {
            desc = "SystemError";
            LogManager.Log_Error("merge Error: " + wwwGetQuest.error);
            MenuObject.Instance.On_ConnectServerFailed();
        }
        else
        {
            desc = wwwGetQuest.text;
            try
            {
                JSONObject json = JSONConvert.DeserializeObject(desc);
                if (json["state"] == "0")
                {
                    LogManager.Log_Error("merge state Error: " + wwwGetQuest.text);
                }
                else
                {
                    Links(json["server_info"].ToString());
                }
            }
            catch
            {
                LogManager.Log_Error("merge json Error: " + wwwGetQuest.text);
                MenuObject.Instance.On_ConnectServerFailed();
            }
        }
    }

    /// <summary>
    /// Turns a "host:port" string into ChargeManager's ServerIP and ServerPort and connects the
    /// socket. For example, "host:9000" splits into ["host", "9000"], giving port 9000.
    /// </summary>
    void Links(string a_ipandprot)
    {
        LogManager.Log_Info("Ip and port: " + a_ipandprot);

        // The server uses the literal "Timeout" in place of an address; it is reported as a
        // connection failure.
        if (a_ipandprot == "Timeout")
        {
            MenuObject.Instance.On_ConnectServerFailed();
            return;
        }

        // The string must split into exactly two parts, so a string with no colon or with more
        // than one colon goes to the failure branch.
        string[] IpAndPort = a_ipandprot.Split(':');
        if (IpAndPort.Length == 2)
        {
            LogManager.Log_Info("ipandport" + IpAndPort[0] + ":" + IpAndPort[1]);
            ChargeManager.Instance.ServerIP = IpAndPort[0];
            // A non-numeric port throws here. Both callers run Links inside a try, so that throw
            // becomes On_ConnectServerFailed.
            ChargeManager.Instance.ServerPort = Int16.Parse(IpAndPort[1]);
            CS_Main.Instance.g_commModule.Connect(ChargeManager.Instance.ServerIP, ChargeManager.Instance.ServerPort);
        }
        else
        {
            MenuObject.Instance.On_ConnectServerFailed();
            LogManager.Log_Error("Could not connect to the server: " + a_ipandprot);
        }
    }

    /// <summary>
    /// Sends the socket login once the connection is up. With no HTTP token it asks the server for
    /// one using the user name and type. Otherwise it copies the token into LoginToken and sends a
    /// user login with a platform flag and the IsLoggedIn state.
    /// </summary>
    public override void LoginServer()
    {
        string strPUID = PlayerInfomation.Instance.UserID.ToString();

        if (m_Token == string.Empty)
        {
            CS_Main.Instance.g_commModule.SendMessage(ProtocolGame_SendRequest.RequestToken(PlayerInfomation.Instance.UserName, PlayerInfomation.Instance.UserType));
        }
        else
        {
            // The platform flag is 0 on iPhone and 1 on every other runtime platform.
            int platform = 0;

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {//ios platform
            }
            else
            {//android platform
                platform = 1;
            }

            PlayerInfomation.Instance.LoginToken = m_Token;
            CS_Main.Instance.g_commModule.SendMessage(ProtocolGame_SendRequest.UserLogin(strPUID, PlayerInfomation.Instance.UserType, m_Token, platform, PlayerInfomation.Instance.IsLoggedIn));
        }
    }

    /// <summary>
    /// Runs on the menu's login-OK event. Querying inventory for the listed SKUs makes
    /// queryInventorySucceededEvent replay every owned purchase, so purchases that were never
    /// consumed are posted to the server again. It then logs the login to Amplitude and Facebook.
    /// </summary>
    void onLoginOK()
    {
        LogManager.Log_Error("Login ok charge");
        string[] query = new string[] { "com.jalvavio.hon.gold100",
                                        "com.jalvavio.hon.gold305",
                                        "com.jalvavio.hon.gold1020",
                                        "com.jalvavio.hon.gold2060",
                                        "com.jalvavio.hon.gold5210",
                                        "com.jalvavio.hon.gold10525",
                                        "com.jalvavio.hon.gold1024",
                                        "com.jalvavio.hon.gold1025",
                                        "com.jalvavio.hon.gold1026"
        };
        GoogleIAB.queryInventory(query);

        InitPost();

        Amplitude.Instance.logEvent("login");
        PostMessage("login");
    }

    public override void LogOut()
    {
        
    }

    #endregion

	#region Charge 
	
	public override void WebMessage(string msg)
	{
        
	}
	
	public override void ShowCharge(bool show)
	{
        PostMessage("open_charge");
    }

    /// <summary>
    /// Logs charge_init before the purchase starts. The SKU is the shared prefix plus the id, so
    /// Charge(305) buys the SKU ending in "gold305". A successful purchase comes back through
    /// purchaseSucceededEvent.
    /// </summary>
    public override void Charge(int id)
    {
        PostMessage("charge_init", id);
        m_ChargeID = id;
        GoogleIAB.purchaseProduct("com.jalvavio.hon.gold" + id);
    }

    /// <summary>
    /// Waits one frame, then asks the hosting web page to run its "select_gold" JavaScript function
    /// with the id.
    /// </summary>
    IEnumerator chargeCoroutine(int id)
    {
        yield return null;
        Application.ExternalCall("select_gold", id);
    }

    /// <summary>
    /// Builds an id from the user name and the current sync-time ticks, for example
    /// "name_638000000000000000"; two calls in the same tick give the same id.
    /// </summary>
    string getTransactionID()
    {
        return PlayerInfomation.Instance.UserName + "_" + SyncTime.UtcNow.Ticks;
    }

    /// <summary>
    /// Feeds every purchase returned by the inventory query through the same handler as a fresh
    /// purchase, so server verification is retried after login.
    /// </summary>
    private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        foreach (GooglePurchase item in purchases)
        {
            purchaseSucceededEvent(item);
        }
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("purchaseSucceededEvent: " + purchase);

        // Only purchases in the Purchased state are sent to the server; the other states are
        // ignored.
        if (purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
        {
            ChargeManager.Instance.StartCoroutine(chargeGoogleCoroutine(purchase));
        }
    }

    /// <summary>
    /// Posts the purchase JSON, its signature, the server id and the user type for server-side
    /// verification, and shows a wait panel during the request. The reply "success" or "charged"
    /// consumes the product, so it can be bought again and is not replayed. The reply "fail", any
    /// other text, or a network error leaves the product unconsumed, so the next inventory query
    /// after login posts it again.
    /// </summary>
    IEnumerator chargeGoogleCoroutine(GooglePurchase purchase)
    {
        PanelManagerCtrl.ShowWait();
        WWWForm form = new WWWForm();
        form.AddField("uid", PlayerInfomation.Instance.UserID.ToString());
        form.AddField("data", purchase.originalJson);
        form.AddField("signature", purchase.signature);
        form.AddField("sid", m_ServerID.ToString());
        form.AddField("type", PlayerInfomation.Instance.UserType.ToString());
        
        WWW wwwPostQuest = new WWW(LOGIN_URL + "/charge_googleplay.php", form);
        yield return wwwPostQuest;
        PanelManagerCtrl.HideWait();
        string desc = string.Empty;
        if (wwwPostQuest.error != null)
        {
            desc = "SystemError";
            LogManager.Log_Error("charge Error: " + wwwPostQuest.error);
        }
        else
        {
            desc = wwwPostQuest.text;
            LogManager.Log_Debug("charge result: "+desc);
            if (desc == "success")
            {
                GoogleIAB.consumeProduct(purchase.productId);
            }
            else if (desc == "charged")
            {
                GoogleIAB.consumeProduct(purchase.productId);
            }
            else if (desc == "fail")
            {
            }
        }
    }


	/// <summary>
	/// Toggles full-screen mode each time it is called.
	/// </summary>
	public override void ShowCommunity()
	{
        Screen.fullScreen = !Screen.fullScreen;
    }

    #endregion

    #region register

    /// <summary>
    /// Opens the register dialog and flags it as a guest upgrade, so registration applies to the
    /// current guest account.
    /// </summary>
    public override void UpgradeGuest()
    {
        PanelManagerCtrl.ShowDialog("Register_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_Register>("Register_Dlg").IsGuest = true;
    }

    #endregion

    #region Adjust

    public override void InitPost()
    {
    }

    /// <summary>
    /// Maps an event name to Facebook, Amplitude and Adjust calls. Adjust is only called when a
    /// branch creates adjustEvent, so "login" and "load_package" go only to Facebook, and unknown
    /// names send nothing. The par values are unboxed with exact casts, so the caller must pass the
    /// matching types or an InvalidCastException is thrown.
    /// </summary>
    public override void PostMessage(string type, params object[] par)
	{
		com.adjust.sdk.AdjustEvent adjustEvent = null;
        if (type == "guest")
        {
            // guest
            adjustEvent = new com.adjust.sdk.AdjustEvent("43jk8l"); // guest
        }
        else if (type == "load_package") {
            // load_package expects par as (int retries, int item count, float seconds).
            var parameters = new Dictionary<string, object>();
            parameters["num_retry"] = (int)par[0];
            parameters["fb_num_items"] = (int)par[1];
            parameters["time_used"] = (float)par[2];
            FB.AppEvents.LogEvent(type, null, parameters);
        } 
        else if (type == "login")
        {
            FB.AppEvents.LogEvent(type, null, null);
        }
        else if (type == "register")
        {
            // register
            adjustEvent = new com.adjust.sdk.AdjustEvent("krv2yc");
        }
        else if (type == "tutor_start")
        {
            adjustEvent = new com.adjust.sdk.AdjustEvent("iyq255");
        }
        else if (type == "tutor_end")
        {
            var parameters = new Dictionary<string, object>();
            parameters["fb_content_id"] = PlayerInfomation.Instance.TutorialState;
            FB.AppEvents.LogEvent(type, null, parameters);
            Amplitude.Instance.logEvent("pass tutorial");
            adjustEvent = new com.adjust.sdk.AdjustEvent("sbiaa0");
        }
        else if (type == "create_username")
        {
            adjustEvent = new com.adjust.sdk.AdjustEvent("vpu3t6");
        }
		else if (type == "charge" || type == "charge_init")
		{
            // Both "charge" and "charge_init" use the same Adjust event token; they differ only in
            // the revenue and the Facebook call that follow.
            string chargeToken;
            chargeToken = "5bpavo";

            adjustEvent = new com.adjust.sdk.AdjustEvent(chargeToken);
            // par[0] is the gold pack id and maps to a USD price; for example, 305 gives 2.99. An
            // id not in this chain records 0.0.
            if((int)par[0] == 100)
			{
				adjustEvent.setRevenue(0.99, "USD");
			}
            else if ((int)par[0] == 305)
            {
                adjustEvent.setRevenue(2.99, "USD");
            }
            else if ((int)par[0] == 1020)
            {
                adjustEvent.setRevenue(9.99, "USD");
            }
            else if ((int)par[0] == 2060)
            {
                adjustEvent.setRevenue(19.99, "USD");
            }
            else if ((int)par[0] == 5210)
            {
                adjustEvent.setRevenue(49.99, "USD");
            }
            else if ((int)par[0] == 10525)
            {
                adjustEvent.setRevenue(99.99, "USD");
            }
            else if ((int)par[0] == 600)
            {
                adjustEvent.setRevenue(5.99, "USD");
            }
            else if ((int)par[0] == 3600)
            {
                adjustEvent.setRevenue(35.99, "USD");
            }
            else if ((int)par[0] == 1500)
            {
                adjustEvent.setRevenue(14.99, "USD");
            }
            else
            {
                adjustEvent.setRevenue(0.0, "USD");
            }

			// "charge" records a Facebook purchase using the revenue and currency just set on the
			// Adjust event, plus an Amplitude "payment" event.
			if(type == "charge")
            {
                Amplitude.Instance.logEvent("payment");
                var item = new Dictionary<string, object>(){
                    { "fb_content_id", (int)par[0] } // item id, product id
                };
                FB.AppEvents.LogPurchase((float)(adjustEvent.revenue.Value), adjustEvent.currency, item);
            }
            else
            {
                // For "charge_init", the price is only written into the Facebook event's
                // description. The Adjust event is then rebuilt without revenue, so Adjust records
                // the attempt with no amount.
                var parameters = new Dictionary<string, object>();
                parameters["fb_content_id"] = (int)par[0];
                parameters["fb_description"] = "USD " + adjustEvent.revenue.ToString();
                FB.AppEvents.LogEvent(type, null, parameters);

                adjustEvent = null;
                adjustEvent = new com.adjust.sdk.AdjustEvent(chargeToken);
            }
		}
        else if (type == "open_charge")
        {
            adjustEvent = new com.adjust.sdk.AdjustEvent("souetx");
        }
        else if (type == "level1")
        {
            adjustEvent = new com.adjust.sdk.AdjustEvent("l4kbel");
        }
        else if (type == "level5")
        {
            adjustEvent = new com.adjust.sdk.AdjustEvent("9ilwys");
        }
        else if (type == "add_friend")
        {
            adjustEvent = new com.adjust.sdk.AdjustEvent("mf12nj");
        }
        else if (type == "first_evolve")
        {
            adjustEvent = new com.adjust.sdk.AdjustEvent("gca17h");
        }
		// Only the branches that created an Adjust event reach the tracking call; Facebook-only
		// events stop here.
		if(adjustEvent !=null)
		{
			com.adjust.sdk.Adjust.trackEvent(adjustEvent);
		}

    }
    #endregion
}
