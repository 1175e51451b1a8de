/*
 * Home screen panel that wires the shortcut buttons to their dialogs, keeps the gift and mission
 * red spots and effects in step with server events, and shows the player's chosen model and a
 * server-specific poster. Awake publishes the static Instance, and Start subscribes to MenuObject
 * events, sends the initial requests and runs Init. OnDestroy removes the same set of handlers and
 * clears Instance, so any handler added in Start needs a matching removal there. Hide and the Show
 * overloads move the whole panel off-screen or back to the origin; they do not deactivate it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_Home : MonoBehaviour
{

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null before the panel wakes and after it is
    /// destroyed.
    /// </summary>
    public static Panel_Home Instance = null;
    [SerializeField]
    private XUIButton m_VIPShop;
    [SerializeField]
    private XUIButton m_FirstRechargeBtn;
    [SerializeField]
    private XUIButton m_RechargeBtn;
    [SerializeField]
    private XUIButton m_MissionBtn;
    [SerializeField]
    private XUIButton m_GiftBtn;
    [SerializeField]
    private XUIButton m_MailBtn;
    [SerializeField]
    private XUIButton m_TouchStone;
    [SerializeField]
    private GameObject m_NewplayerInfo;
    [SerializeField]
    private NGUITexture m_Poster;
    [SerializeField]
    private Transform m_RoleHolder;
    [SerializeField]
    private ModelUI m_loadMonsterModel;
    [SerializeField]
    private XUIButton m_BrowBtn;
    [SerializeField]
    private List<NGUISprite> m_RedSpot = new List<NGUISprite>();
    [SerializeField]
    private List<GameObject> m_VfxObj = new List<GameObject>();

    /// <summary>
    /// Once a model is loaded, this flag makes later InitRoleModel calls, such as those from
    /// onSendCardArrayInfo, do nothing; UpdateModel and On_SelectChangeEnd still change the model
    /// directly.
    /// </summary>
    private bool InitRoleFlag;

    private bool m_IsHide;

    void Awake()
    {
        // Guild daily event data is prepared before Instance is published.
        PlayerInfoDataTool.InitGuildDailyEventData();
        Instance = this;

        m_IsHide = true;
    }

    // Use this for initialization
    void Start()
    {
        Panel_Top.Instance.SetBackPanel(gameObject.name);
        Panel_Top.Instance.ShowBottom(true);
        MenuObject.Instance.onUpdateLeftTimeMap += onUpdateLeftTimeMap;

        MenuObject.Instance.onSendCardArrayInfo += onSendCardArrayInfo;

        MenuObject.Instance.onSendLevelupReward += GiftRedpotState;
        MenuObject.Instance.onSendDailyReward += GiftRedpotState;
        MenuObject.Instance.onSendMissionList += MissionRedPotstate;

        MenuObject.Instance.onRequestFirstChargeRewardBag += onRequestFirstChargeRewardBag;
        MenuObject.Instance.onGetFirstChargeRewardBagResult += InitFirstRechargeBtn;

        MenuObject.Instance.onGetDayReward += onGetDayReward;
        MenuObject.Instance.onCompleteAchievement += OnCompleteAchievement;
        MenuObject.Instance.onUpdateCompleteAchievement += OnCompleteAchievement;   
        MenuObject.Instance.onGetLevelupReward += onGetLevelupReward;

        // Its reply comes back through events this panel does not handle itself.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetMaxHopeBuyNumReq());

        MenuObject.Instance.onUpdateServerCode += onUpdateServerCode;

        m_loadMonsterModel.GetComponent<XUIButton>().AddClickDelegate(ChangeModelDelegate);
        Init();
        RequestPveEvent();
    }
    /// <summary>
    /// ApplicationState Pause != Resume so need resend request
    /// </summary>
    void RequestPveEvent()
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestPVEActivity());
    }

    void OnDestroy()
    {
        MenuObject.Instance.onUpdateLeftTimeMap -= onUpdateLeftTimeMap;
        MenuObject.Instance.onSendCardArrayInfo -= onSendCardArrayInfo;
        MenuObject.Instance.onSendLevelupReward -= GiftRedpotState;
        MenuObject.Instance.onSendDailyReward -= GiftRedpotState;
        MenuObject.Instance.onSendMissionList -= MissionRedPotstate;
        MenuObject.Instance.onRequestFirstChargeRewardBag -= onRequestFirstChargeRewardBag;
        MenuObject.Instance.onGetFirstChargeRewardBagResult -= InitFirstRechargeBtn;
        MenuObject.Instance.onGetDayReward -= onGetDayReward;
        MenuObject.Instance.onCompleteAchievement -= OnCompleteAchievement;
        MenuObject.Instance.onUpdateCompleteAchievement -= OnCompleteAchievement;
        MenuObject.Instance.onGetLevelupReward -= onGetLevelupReward;

        MenuObject.Instance.onUpdateServerCode -= onUpdateServerCode;
        Instance = null;
    }

    private void On_SelectChangeEnd(int Id)
    {
        m_loadMonsterModel.SetUIModel(Id);
    }


    #region BtnDelegate

    void GiftDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("GiftHome_Dlg");
    }


    void MissionDelegate(GameObject gObj)
    {
        // Players below GameEnum.OPEN_Mission_LEVEL get a localized popup with the unlock level
        // filled into the format string, and the mission dialog is not opened.
        if (PlayerInfomation.Instance.Level < GameEnum.OPEN_Mission_LEVEL)
        {
            string tip = string.Format(StringLoc.Loc("tTip_LockMissionForLevel"),GameEnum.OPEN_Mission_LEVEL);
            PanelManagerCtrl.ShowPopup(tip,null);
        }
        else
        {
            PanelManagerCtrl.ShowDialog("DayMission_Dlg");
        }
        
    }

    void VIPShopDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("ShopVIP_Dlg");
    }

    void MailDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("HomeMail_Dlg");
    }

    void TouchStoneDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("TouchStone_Dlg");
    }

    void RechargeDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("Recharge_Dlg");
        // Show(false) puts Home_Panel at the local origin; Show(true) is the call that moves it
        // off-screen.
        PanelManagerCtrl.GetPanelComponent<Panel_Home>("Home_Panel").Show(false);
    }

    void FirstRechargeDelegate(GameObject gObj)
    {
        // The reply arrives through onRequestFirstChargeRewardBag, which opens the first recharge
        // dialog with the returned items.
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestFirstChargeRewardBag());

    }



#endregion



    void Init()
    {
        m_VIPShop.AddClickDelegate(VIPShopDelegate);
        m_MissionBtn.AddClickDelegate(MissionDelegate);
        m_GiftBtn.AddClickDelegate(GiftDelegate);
        m_MailBtn.AddClickDelegate(MailDelegate);
        m_TouchStone.AddClickDelegate(TouchStoneDelegate);
        m_RechargeBtn.AddClickDelegate(RechargeDelegate);
        m_FirstRechargeBtn.AddClickDelegate(FirstRechargeDelegate);
        m_BrowBtn.AddClickDelegate(PostDelegate);

        InitRoleModel();
        InitPoster();
        HideOtherInfo();
        GiftRedpotState();
        MissionRedPotstate();
        InitFirstRechargeBtn();
        // Screens that report a zero size skip the effect offset, which also keeps the division by
        // width safe.
        var width = Screen.width;
        var height = Screen.height;
        if (height > 0 && width > 0)
        {
            float rate = ((float)height) / ((float)width);
            float rate2 = 16f / 9f;
            // Indexes 0 and 1 are the gift and mission effects that the red spot methods toggle,
            // so only the later effects are pushed outward along x. For a 1080 wide by 1920 tall
            // screen, rate is 16/9, so add = 0.12 and x grows by 12%. For 1920 by 1080, rate is
            // 0.5625, add = 0.12 + (3.16 - 1) / 2 ≈ 1.2, and x grows to about 2.2 times its value.
            for (int i = 2; i < m_VfxObj.Count; i++)
            {
                if (m_VfxObj[i] != null)
                {

                    Vector3 pos = m_VfxObj[i].transform.localPosition;
                    float add = 0.12f + (rate2 / rate - 1) / 2;
                    pos.x += pos.x * add;
                    m_VfxObj[i].transform.localPosition = pos;
                }
            }
        }
    }

    void onSendCardArrayInfo()
    {
        InitRoleModel();
    }

    void HideOtherInfo()
    {
        // New players have this block moved 10000 units down instead of deactivated; everyone else
        // sees it at the origin.
        if (PlayerInfoDataTool.isNewPlay())
        {
            m_NewplayerInfo.transform.localPosition = new Vector3(0, -10000, 0);
        }
        else
        {
            m_NewplayerInfo.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    void onUpdateLeftTimeMap()
    {
    }

    void InitFirstRechargeBtn()
    {
        // The first recharge button stays visible only until PlayerInfomation reports the bag as
        // gotten; this also runs on the reward bag result event.
        NGUITools.SetActive(m_FirstRechargeBtn.gameObject, !PlayerInfomation.Instance.isGotten);
    }

    private void InitRoleModel()
    {
        // No model loads until TutorialState is above 3. A nonzero config value stored under the
        // player's nickname is used as the card id if CardData knows it; if the id is unknown,
        // nothing loads and the deck fallback is not tried. With no stored value, the leader card
        // of deck 1 is used.
        if (PlayerInfomation.Instance.TutorialState > 3)
        {
            if (GameConfig.GetConfigInt(PlayerInfomation.Instance.NickName) != 0)
            {
                int cardId = GameConfig.GetConfigInt(PlayerInfomation.Instance.NickName);
                if (DataManager.Instance.CardData.ContainsKey(cardId))
                {
                    if (InitRoleFlag == false)
                    {
                        m_loadMonsterModel.SetUIModel(cardId);
                        InitRoleFlag = true;
                    }
                }
            }
            else
            {
               if(PlayerInfomation.Instance.DeckData.ContainsKey(1))
                {
                    DeckInfo deckinfo = PlayerInfomation.Instance.DeckData[1];
                   CardInfo cardinfo = deckinfo.GetLeaderCard();
                   if (cardinfo != null)
                   {
                       if (InitRoleFlag == false)
                       {
                           InitRoleFlag = true;
                           m_loadMonsterModel.SetUIModel(cardinfo.ID);
                       }
                   }
               }
               
            }
        }
    }

    private void InitPoster()
    {
        // Server code 0 loads the plain GameEnum.HomePost texture, and any other code adds a
        // suffix; for example, code 3 loads HomePost + "_3". This runs again whenever the server
        // code changes.
        ResourceManager.LoadTexture(m_Poster, GameEnum.HomePost + (PlayerInfomation.Instance.ServerCode == 0? string.Empty : "_" +PlayerInfomation.Instance.ServerCode));
    }

    public void MissionRedPotstate()
    {
        // Index 1 of both lists belongs to the mission button; the red spot and the effect use two
        // different reward checks, and both also require level 10 or higher.
        if (PlayerInfoDataTool.MissionRewardstate() && PlayerInfomation.Instance.Level >= 10)
        {
            NGUITools.SetActive(m_RedSpot[1].gameObject, true);
        }
        else
        {
            NGUITools.SetActive(m_RedSpot[1].gameObject, false);
        }

        if (PlayerInfoDataTool.MissionRewardstateNoFB() && PlayerInfomation.Instance.Level >= 10)
        {
            NGUITools.SetActive(m_VfxObj[1].gameObject, true);
        }
        else
        {
            NGUITools.SetActive(m_VfxObj[1].gameObject, false);
        }

        // The top bar's home button red spot is recomputed after each change here and in
        // GiftRedpotState.
        PanelManagerCtrl.GetDialogComponent<Panel_Top>("TopUI_Dlg").ShowHomeBtnRedSpot();
    }
    void onRequestFirstChargeRewardBag(vectorRewardItems vectorItem)
    {
        PanelManagerCtrl.ShowDialog("FirstRecharge_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_FirstRecharge>("FirstRecharge_Dlg").Set(vectorItem);
    }

    void onUpdateServerCode()
    {
        InitPoster();
    }

    void PostDelegate(GameObject gObj)
    {
        Browser.Open(GameEnum.PROMO_URL + "mainframe" + (PlayerInfomation.Instance.ServerCode == 0 ? string.Empty : "_" +PlayerInfomation.Instance.ServerCode) + ".html");
    }

    void GiftRedpotState()
    {
        // Index 0 of both lists belongs to the gift button, which lights up when any of the daily,
        // level-up or achievement rewards is claimable.
        if (PlayerInfoDataTool.GetDayReWardState() || PlayerInfoDataTool.GetLevelUpdState() || PlayerInfoDataTool.GetAchievementState())
        {
            NGUITools.SetActive(m_RedSpot[0].gameObject, true);
            NGUITools.SetActive(m_VfxObj[0].gameObject, true);
        }
        else
        {
            NGUITools.SetActive(m_RedSpot[0].gameObject, false);
            NGUITools.SetActive(m_VfxObj[0].gameObject, false);
        }
        PanelManagerCtrl.GetDialogComponent<Panel_Top>("TopUI_Dlg").ShowHomeBtnRedSpot();
    }

    /// <summary>
    /// 是否隐藏该界面 隐藏的时候移动到左侧
    /// </summary>
    /// <param name="flag"></param>
    public void Show(bool flag)
    {
        // true moves the panel to x = -6000, and false brings it back to the origin.
        if (flag)
        {
            this.transform.localPosition = new Vector3(-6000, 0f, 0);
        }
        else
        {
            this.transform.localPosition = new Vector3(0, 0, 0);
        }
    }


    private void onGetDayReward(int DayId)
    {
        GiftRedpotState();
    }


    private void OnCompleteAchievement(int AchievementID, int RewardID)
    {
        GiftRedpotState();
    }

    private void onGetLevelupReward(int level)
    {
        GiftRedpotState();
    }


    public void Hide(float delay)
    {
        // A delay of exactly 0 moves the panel up to y = 7000 at once; any other delay waits in a
        // coroutine first, so the move depends on this component staying enabled.
        if (delay == 0)
        {
            this.transform.localPosition = new Vector3(0f, 7000f, 0);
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
        this.transform.localPosition = new Vector3(0f, 7000f, 0);
        m_IsHide = true;

    }

    /// <summary>
    /// The move back to the origin always goes through a coroutine, even with a zero delay, and
    /// m_IsHide is cleared only when the move runs.
    /// </summary>
    public void Show(float delay)
    {
        StartCoroutine(ShowCoroutine(delay));
    }

    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.transform.localPosition = new Vector3(0f, 0f, 0);
        m_IsHide = false;
    }

    public void UpdateModel(int Id)
    {
        m_loadMonsterModel.SetUIModel(Id);
    }

    void ChangeModelDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("CardSelectModel_Dlg");
    }
}
