/*
 * Drives the menu's top and bottom bar: player level, name, VIP, energy with its refill countdown,
 * gold, coin, experience bar, free shop draw badge and the navigation buttons. Start subscribes
 * handlers to MenuObject events and to back input, and OnDestroy removes each of them. Labels
 * therefore refresh from those events, while the energy timer is redrawn every frame. Navigation
 * buttons close the gift home view and bring in a named panel, and the guild button may first
 * fetch the guild id from the server. Hide and Show move the bar off and back on screen.
 */
using UnityEngine;
using System.Collections;

public class Panel_Top : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_HomeBtn;

    [SerializeField]
    private XUIButton m_CardBtn;
    [SerializeField]
    private XUIButton m_PveBtn;
    [SerializeField]
    private XUIButton m_PvpBtn;
    [SerializeField]
    private XUIButton m_ShopBtn;
    [SerializeField]
    private XUIButton m_GuildBtn;
    [SerializeField]
    private XUIButton m_MoreBtn;
    [SerializeField]
    private XUIButton m_SocialBtn;

    [SerializeField]
    private NGUILabel m_VIPLevel;
    [SerializeField]
    private NGUILabel m_Level;
    [SerializeField]
    private NGUILabel m_EnergyTime;
    [SerializeField]
    private NGUILabel m_Energy;
    [SerializeField]
    private NGUILabel m_Gold;
    [SerializeField]
    private NGUILabel m_Coin;
    [SerializeField]
    private NGUILabel m_Username;
    [SerializeField]
    private GameObject m_Bottom;

    [SerializeField]
    private GameObject m_TopObj;

    [SerializeField]
    private NGUISlider m_Exp;

    [SerializeField]
    private NGUILabel m_ShopNum;

    [SerializeField]
    private XUIButton m_InfoBtn;

    [SerializeField]
    private XUIButton m_LeftBtn;
    [SerializeField]
    private XUIButton m_RightBtn;

    [SerializeField]
    private NGUIDraggablePanel m_DragPanel;

    [SerializeField]
    private Transform m_StartTran;

    [SerializeField]
    private NGUISprite m_RedSpot;

    public bool HideBottom = true;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    public static Panel_Top Instance = null;

    void Awake()
    {
        Instance = this;
        m_IsHide = true;
    }

    void Start()
    {
        // Each subscription here has a matching removal in OnDestroy; adding a handler needs both.
        MenuObject.Instance.onEnergyUpdate += onEnergyUpdate;
        MenuObject.Instance.onMoneyUpdate += onMoneyUpdate;
        MenuObject.Instance.onExpUpdate += onExpUpdate;
        MenuObject.Instance.onUpdateFreeShopCardBagBegin += On_UpdateFreeShopCardBagBegin;
        MenuObject.Instance.onUpdateVIPinfo += OnVIPUpdate;
        MenuObject.Instance.onUpdateFreeDrawCount += onUpdateFreeDrawCount;
        MenuObject.Instance.onPostGuild += OnPostGuild;

        // Back input on any panel other than the home panel returns here until SetBackPanel
        // changes the target.
        SetBackPanel("Home_Panel");
        InputManager.Instance.Register(On_BackButton);
        Init();
    }


    void OnDestroy()
    {
        Instance = null;
        MenuObject.Instance.onEnergyUpdate -= onEnergyUpdate;
        MenuObject.Instance.onMoneyUpdate -= onMoneyUpdate;
        MenuObject.Instance.onExpUpdate -= onExpUpdate;
        MenuObject.Instance.onUpdateFreeShopCardBagBegin -= On_UpdateFreeShopCardBagBegin;
        MenuObject.Instance.onUpdateVIPinfo -= OnVIPUpdate;
        MenuObject.Instance.onUpdateFreeDrawCount -= onUpdateFreeDrawCount;
        MenuObject.Instance.onPostGuild -= OnPostGuild;
        InputManager.Instance.UnRegister(On_BackButton);

    }


    void Update()
    {
        onEnergyTimeUpdate();
    }

    void Init()
    {

        // Opens the promo page once: the flag is cleared before the browser opens, so later inits
        // skip it.
        if (Panel_StartNew.OpenWeb)
        {
            Panel_StartNew.OpenWeb = false;
            Browser.Open(GameEnum.PROMO_URL + "index.html");
        }

        // HideBottom is passed straight to ShowBottom, so true shows the bottom bar.
        ShowBottom(HideBottom);

        m_HomeBtn.AddClickDelegate(HomeDelegate);
        m_CardBtn.AddClickDelegate(CardDelegate);
        m_PveBtn.AddClickDelegate(PveDelegate);
        m_PvpBtn.AddClickDelegate(PvpDelegate);
        m_ShopBtn.AddClickDelegate(ShopDelegate);
        m_MoreBtn.AddClickDelegate(MoreDelegate);
        m_SocialBtn.AddClickDelegate(SocialDelegate);
        m_InfoBtn.AddClickDelegate(InfoBtnDelegate);
        m_LeftBtn.AddClickDelegate(LeftDelegate);
        m_RightBtn.AddClickDelegate(RightDelegate);

        m_GuildBtn.AddClickDelegate(GuildDelegate);
        // The pre-responder runs before the click handler and can hold the click back while the
        // guild id is fetched.
        m_GuildBtn.AddPreResponder(PreGuildDelegate);

        InitPlayerInfomation();
        // Zero arguments are fine here, since the handler ignores them and reads only the free
        // draw count.
        On_UpdateFreeShopCardBagBegin(0, 0, 0);

    }


    public void ShowHomeBtnRedSpot()
    {

        // The home button gets a red spot when any reward, mail or achievement is waiting; mission
        // rewards count only from level 10.
        if ((PlayerInfoDataTool.MissionRewardstate() && PlayerInfomation.Instance.Level >= 10) || PlayerInfoDataTool.GetDayReWardState() || PlayerInfoDataTool.GetLevelUpdState() || PlayerInfoDataTool.GetAchievementState() || PlayerInfoDataTool.GetNewMail() != 0)
        {
            NGUITools.SetActive(m_RedSpot.gameObject, true);
        }
        else
        {

            NGUITools.SetActive(m_RedSpot.gameObject, false);
        }

    }

    void InitPlayerInfomation()
    {
        m_Level.text = string.Format(StringLoc.Loc("UI_Top_Level"), PlayerInfomation.Instance.Level.ToString());
        m_Username.text = PlayerInfomation.Instance.NickName.ToString();
        OnVIPUpdate();
        onEnergyUpdate();
        onMoneyUpdate();
        OnExpUpdate();
    }

    private void OnVIPUpdate()
    {
        m_VIPLevel.text = PlayerInfomation.Instance.VIPLevel.ToString();
    }

    /// <summary>
    /// Fill fraction of the experience bar: EXP 50 of NeedExp 200 gives 0.25.
    /// </summary>
    void OnExpUpdate()
    {
        float tValue = (float)PlayerInfomation.Instance.EXP / (float)PlayerInfomation.Instance.NeedExp;
        m_Exp.sliderValue = tValue;
    }

    void InfoBtnDelegate(GameObject fObj)
    {
        PanelManagerCtrl.ShowDialog("PlayerInformation_Dlg");
    }

    void HomeDelegate(GameObject gObj)
    {
        MenuObject.Instance.On_CloseGiftHome();
        PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
    }


    void LeftDelegate(GameObject gObj)
    {
        // Springs the scrolling bottom bar to its left end; RightDelegate uses x -906 for the
        // right end, both with strength 8.
        SpringPanel mSpringPanel = SpringPanel.Begin(m_DragPanel.gameObject, new Vector3(130f, 10f, -1f), 8f);
    }

    void RightDelegate(GameObject gObj)
    {
        SpringPanel mSpringPanel = SpringPanel.Begin(m_DragPanel.gameObject, new Vector3(-906f, 10f, -1f), 8f);
    }

    void InitDirctionState()
    {



    }

    void CardDelegate(GameObject gObj)
    {
        MenuObject.Instance.On_CloseGiftHome();
        PanelManagerCtrl.BringIn("CardAllTeam_Panel", SwitchType.None);
    }

    void PveDelegate(GameObject gObj)
    {
        MenuObject.Instance.On_CloseGiftHome();
        PanelManagerCtrl.BringIn("PVEHome_Panel", SwitchType.None);
    }

    void PvpDelegate(GameObject gObj)
    {
        MenuObject.Instance.On_CloseGiftHome();
        PanelManagerCtrl.BringIn("PVPStart_Panel", SwitchType.None);
    }

    void ShopDelegate(GameObject gObj)
    {
        MenuObject.Instance.On_CloseGiftHome();
        PanelManagerCtrl.BringIn("Shop_Panel", SwitchType.None);
    }


    private bool m_Control = false;
    void GuildDelegate(GameObject tObj)
    {
        MapTool.OpenGuild();
    }

    /// <summary>
    /// Resets m_Control on each press. When the guild id is not yet known, the request is sent, a
    /// wait indicator is shown, the button's pre-click is marked invalid and m_Control is set, so
    /// OnPostGuild knows the reply belongs to this press.
    /// </summary>
    void PreGuildDelegate(GameObject tObj)
    {
        m_Control = false;

        if (!PlayerInfomation.Instance.IsPostGuildId)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Guild_RequestGuildId());
            PanelManagerCtrl.ShowWait();
            tObj.GetComponent<XUIButton>().PreClickValid = false;
            m_Control = true;
        };
    }

    /// <summary>
    /// Only a reply to the guild button's request hides the wait indicator and opens the guild;
    /// other guild id replies change nothing here.
    /// </summary>
    void OnPostGuild()
    {
        if (m_Control)
        {
            m_Control = false;
            PanelManagerCtrl.HideWait();
            MapTool.OpenGuild();
        }

    }

    void MoreDelegate(GameObject gObj)
    {
        MenuObject.Instance.On_CloseGiftHome();
        PanelManagerCtrl.BringIn("More_Panel", SwitchType.None);
    }

    void SocialDelegate(GameObject gObj)
    {
        MenuObject.Instance.On_CloseGiftHome();
        PanelManagerCtrl.BringIn("HomeFriend_Panel", SwitchType.None);
    }

    void onEnergyUpdate()
    {
        m_Energy.text = PlayerInfomation.Instance.Energy.ToString() + "/" + PlayerInfomation.Instance.EnergyMax.ToString();

    }

    /// <summary>
    /// Runs every frame. At full energy the label shows the recovery constant minus the VIP level's
    /// SecondsReply, clamped at 0, so a difference of 5 reads 05:00. Otherwise it counts down to
    /// EnergyUpdateTime in minutes and seconds and shows 00:00 once that time has passed.
    /// </summary>
    void onEnergyTimeUpdate()
    {
        if (PlayerInfomation.Instance.Energy >= PlayerInfomation.Instance.EnergyMax)
        {
            // The VIP table is indexed by VIPLevel, which must be a key there.
            int secs = ((int)GameEnum.RecoveryOneHopeSecond) - DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].SecondsReply;
            m_EnergyTime.text = string.Format("0{0}:00", secs > 0 ? secs : 0);
        }
        else
        {
            string timeStr = SyncTime.Now.ToString("HH:mm");
            System.TimeSpan leftTime = SyncTime.GetLeftTime(PlayerInfomation.Instance.EnergyUpdateTime);

            if (leftTime.TotalSeconds < 0)
            {
                timeStr = "00:00";
            }
            else
            {
                // Only the Minutes and Seconds parts of the span are shown, so any hour part is
                // dropped.
                timeStr = string.Format("{0:00}:{1:00}", leftTime.Minutes, leftTime.Seconds);
            }
            m_EnergyTime.text = timeStr;
        }


    }

    void onMoneyUpdate()
    {
        m_Gold.text = PlayerInfomation.Instance.Gold.ToString();
        m_Coin.text = PlayerInfomation.Instance.Coin.ToString();
    }

    /// <summary>
    /// The experience event refreshes every player label, not only the bar.
    /// </summary>
    void onExpUpdate()
    {
        InitPlayerInfomation();
    }



    /// <summary>
    /// The three arguments are not read; the badge's parent is shown only while the free draw count
    /// is non-zero.
    /// </summary>
    public void On_UpdateFreeShopCardBagBegin(int cardbagID, int isBegin, int leftTime)
    {
        int num = PlayerInfomation.Instance.ShopFreeDrawCount;
        m_ShopNum.text = num.ToString();
        PlayerInfoDataTool.SetActive(m_ShopNum.transform.parent.gameObject, (num != 0));
    }

    void onUpdateFreeDrawCount()
    {
        int num = PlayerInfomation.Instance.ShopFreeDrawCount;
        m_ShopNum.text = num.ToString();
        PlayerInfoDataTool.SetActive(m_ShopNum.transform.parent.gameObject, (num != 0));
    }


    private bool m_IsHide;

    /// <summary>
    /// Moves the bar 3000 units up instead of deactivating it; delay 0 acts at once, and other
    /// delays wait in a coroutine.
    /// </summary>
    public void Hide(float delay = 0)
    {
        if (delay == 0)
        {
            transform.localPosition = new Vector3(0, 3000, 0);

            m_IsHide = true;
        }
        else
        {
            StartCoroutine(HideCoroutine(delay));
        }
    }
    IEnumerator HideCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);


        transform.localPosition = new Vector3(0, 3000, 0);

        m_IsHide = true;
    }


    public void Show(float delay)
    {
        StartCoroutine(ShowCoroutine(delay));
    }
    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);

        transform.localPosition = new Vector3(0, 0, 0);

        m_IsHide = false;
    }



    public void ShowBottom(bool bFlag)
    {
        NGUITools.SetActive(m_Bottom, bFlag);
    }

    public void ShowTop(bool bFlag)
    {
        NGUITools.SetActive(m_TopObj, bFlag);

    }

    /// <summary>
    /// On the home panel, back asks to quit. Elsewhere it brings in the stored back panel, and it
    /// is skipped when that name is empty.
    /// </summary>
    private void On_BackButton()
    {
        if (PanelManagerCtrl.CurrentPanel.gameObject.name == "Home_Panel")
        {
            PanelManagerCtrl.ShowDialog("Quit_Dlg");
            return;
        }

        if (m_BackPanelName!=string.Empty)
        {
            PanelManagerCtrl.BringIn(m_BackPanelName, SwitchType.None);
        }
        
        


    }

    /// <summary>
    /// Name of the panel that back input returns to; Start sets it to Home_Panel.
    /// </summary>
    private string m_BackPanelName;
    public void SetBackPanel(string backPanel)
    {
        m_BackPanelName = backPanel;
    }
}
