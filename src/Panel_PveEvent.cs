/*
 * Shows the PvE event summary dialog. Start wires the close, gift-reward and leaderboard buttons,
 * fills the event-coin item and loads the poster texture. After that, Unity's per-frame Update
 * rewrites three countdown labels from the times held in PlayerInfomation.Instance. The
 * gift-reward and leaderboard handlers destroy this dialog by its GameObject name before opening
 * the other dialog, so the panels replace each other instead of stacking.
 */
using UnityEngine;
public class Panel_PveEvent : MonoBehaviour
{


    [SerializeField]
    private NGUILabel m_EndInTime;
    [SerializeField]
    private BagItem m_Point;
    [SerializeField]
    private NGUILabel m_DoubelStartOrEnd;
    [SerializeField]
    private NGUILabel m_DoubleTime;
    [SerializeField]
    private XUIButton m_GiftRewardBtn;
    [SerializeField]
    private XUIButton m_LeaderboardBtn;
    [SerializeField]
    private XUIButton m_RewardBtn;
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private NGUITexture m_Texture;
    [SerializeField]
    private NGUILabel m_CoinLeftTIme;
    // Use this for initialization
    void Start()
    {
        Init();
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// Recomputes the double-reward, coin-expiry and event-end countdowns every frame, so the
    /// labels tick down without a separate timer. Each text comes from
    /// PlayerInfoDataTool.LeftTime03_Hour applied to a stored end time.
    /// </summary>
    private void Update()
    {
        InitDoubleLeftTime();
        InitCostEventCoinsLeftTime();
        InitPveEventEndTime();
    }

    void Init()
    {
        InitDelegate();
        InitPoint();
        InitIcon();
    }

    void InitIcon()
    {
        if (m_Texture != null)
        {
            ResourceManager.LoadTexture(m_Texture, GameEnum.PVE_EVENT_POST);
        }
    }

    void InitPveEventEndTime()
    {
        m_EndInTime.text = PlayerInfoDataTool.LeftTime03_Hour(PlayerInfomation.Instance.EventEndTime);
    }

    void InitCostEventCoinsLeftTime()
    {
        m_CoinLeftTIme.text = PlayerInfoDataTool.LeftTime03_Hour(PlayerInfomation.Instance.PointEndTime);
    }

    /// <summary>
    /// Sets the bag item to the event currency ID with the player's remaining points. When
    /// PveActivityRelate is null, nothing happens and m_Point keeps its scene setup.
    /// </summary>
    void InitPoint()
    {
        if (PlayerInfomation.Instance.PveActivityRelate != null)
        {
            int oneHaveNum = PlayerInfomation.Instance.PveActivityRelate.leftpointNumber;
            int id = GameEnum.PveEventMoneyID;
            m_Point.Set(id, oneHaveNum);

            // When the count is zero, it is also pushed through UpdatePoint, which writes the
            // number again via UpdatebagitemNum.
            if(oneHaveNum == 0)
            {
                UpdatePoint();
            }
        }
    }

    /// <summary>
    /// Writes the current leftpointNumber into m_Point, falling back to 0 when PveActivityRelate is
    /// null.
    /// </summary>
    void UpdatePoint()
    {
        if(PlayerInfomation.Instance.PveActivityRelate != null)
        {
            int oneHaveNum = PlayerInfomation.Instance.PveActivityRelate.leftpointNumber;
            m_Point.UpdatebagitemNum(oneHaveNum);
        }else
        {
            m_Point.UpdatebagitemNum(0);
        }
    }

    /// <summary>
    /// Chooses the target of the double-reward countdown. Up to and including DoubleBeginTime it
    /// counts down to the start and shows the start caption. For example, with now=100 and
    /// begin=200 the first branch is taken. Later times count down to DoubleEndTime with the end
    /// caption, both before and after the end. For example, now=250 with end=300 counts toward 300.
    /// </summary>
    void InitDoubleLeftTime()
    {
        if (SyncTime.GetSystemTimeLong() <= PlayerInfomation.Instance.DoubleBeginTime)
        {
            m_DoubleTime.text = PlayerInfoDataTool.LeftTime03_Hour(PlayerInfomation.Instance.DoubleBeginTime);
            InitLeftTimeTxt(true);
        }
        else if (SyncTime.GetSystemTimeLong() <= PlayerInfomation.Instance.DoubleEndTime)
        {
            m_DoubleTime.text = PlayerInfoDataTool.LeftTime03_Hour(PlayerInfomation.Instance.DoubleEndTime);
            InitLeftTimeTxt(false);
        }
        else
        {
            m_DoubleTime.text = PlayerInfoDataTool.LeftTime03_Hour(PlayerInfomation.Instance.DoubleEndTime);
            InitLeftTimeTxt(false);
        }
    }

    /// <summary>
    /// true selects the localized "UI_PveEventStart" caption, and false selects "UI_PveEventEnd".
    /// </summary>
    void InitLeftTimeTxt(bool flag)
    {
        m_DoubelStartOrEnd.text = flag ? StringLoc.Loc("UI_PveEventStart") : StringLoc.Loc("UI_PveEventEnd");
    }

    private void InitDelegate()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_GiftRewardBtn.AddClickDelegate(GiftRewardDelegate);
        m_LeaderboardBtn.AddClickDelegate(LeaderBoardDelegate);
    }

    void SwitchStartOrEnd()
    {

    }

    /// <summary>
    /// Destroys this dialog by its GameObject name first, then opens the gift-reward dialog in its
    /// place.
    /// </summary>
    void GiftRewardDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        PanelManagerCtrl.ShowDialog("PveEventGiftReward_Dlg");
    }
    void LeaderBoardDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        PanelManagerCtrl.ShowDialog("PveEventLeaderBoard_Dlg");
    }

    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }

}
