/*
 * Runs the seven-day new-player reward panel. Start subscribes to MenuObject's seven-day reward
 * result event and then runs Init. Init loads two textures, wires the day, tab and back buttons,
 * selects the player's current day (capped at 7), shows the first content tab and sets the per-day
 * markers. Picking a day goes through OnDaySwitch, which skips a repeat of the stored m_Day and
 * otherwise rebuilds the four item groups and the four type icons for that day. Tabs rebuild
 * nothing and only move content panels. A reward result makes every item re-query its button state
 * and recomputes the icons and markers, and the static RechageState reports one day's recharge
 * status.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_NewPlayerSupport : MonoBehaviour {

    #region 变量

    /// <summary>
    /// 奖励按钮的Label
    /// </summary>
    public static int Type_DailyReward1 = 1;

    /// <summary>
    /// 奖励按钮的Label
    /// </summary>
    public static int Type_RechangeReward = 3;

    /// <summary>
    /// 特殊奖励按钮的Label
    /// </summary>
    public static int Type_Special1 = 4;

    /// <summary>
    /// 特殊奖励按钮的Label
    /// </summary>
    public static int Type_Special2 = 5;

    /// <summary>
    /// 半价奖励按钮的Label
    /// </summary>
    public static int Type_HalfPrice = 6;
    #endregion

    #region 公共变量

    #endregion

    #region 私有变量

    //[] 天数

    [SerializeField]
    private XUIButton m_Day01;
    /// <summary>
    /// The seven day buttons map one-to-one to days 1 to 7 through Day1Delegate to Day7Delegate,
    /// and OnFirstCheck ticks the checkbox of the current day on them.
    /// </summary>
    [SerializeField]
    private XUIButton m_Day02;
    [SerializeField]
    private XUIButton m_Day03;
    [SerializeField]
    private XUIButton m_Day04;
    [SerializeField]
    private XUIButton m_Day05;
    [SerializeField]
    private XUIButton m_Day06;
    [SerializeField]
    private XUIButton m_Day07;

    /// <summary>
    /// Day markers, where index i belongs to day i + 1; InitRewardIcon shows a marker only when
    /// InitDayRewardIconSingle returns true for that day.
    /// </summary>
    [SerializeField]
    private List<GameObject> m_DayObjList;

    //[] 子页签按钮
    [SerializeField]
    private XUIButton m_DayRewardBtn;
    [SerializeField]
    private XUIButton m_Event01Btn;
    [SerializeField]
    private XUIButton m_Event02Btn;
    [SerializeField]
    private XUIButton m_HalfBtn;

    [SerializeField]
    private XUIButton m_BackBtn;

    //[] 子panel字段
    [SerializeField]
    private List<GameObject> m_ContentPanel;
    [SerializeField]
    private NGUIGrid m_DayRewardGrid;
    [SerializeField]
    private NGUIGrid m_Event01Grid;
    [SerializeField]
    private NGUIGrid m_Event02Grid;
    [SerializeField]
    private NGUIGrid m_HalfGrid;

    [SerializeField]
    private NewPlayerSupportItem m_PrefabNPSupportItem;

    [SerializeField]
    private NewPlayerSupprotHaflPriceItem m_PrefabNpHalfItem;

    [SerializeField]
    private NGUITexture m_TextureLab;

    [SerializeField]
    private NGUITexture m_TextureIcon;

    /// <summary>
    /// Slot 0 is always the recharge entry; slots from 1 hold one entry per key of the day's
    /// AllDailyReward, and the remaining slots are hidden.
    /// </summary>
    [SerializeField]
    private List<NewPlayerSupportItem> m_EvenyDayList;

    /// <summary>
    /// Items for the day's Special1 mission type; matches beyond the list's length are not shown.
    /// </summary>
    [SerializeField]
    private List<NewPlayerSupportItem> m_SpecialList1;

    /// <summary>
    /// Items for the day's Special2 mission type, filled the same way as m_SpecialList1.
    /// </summary>
    [SerializeField]
    private List<NewPlayerSupportItem> m_SpecialList2;

    /// <summary>
    /// Half-price items, where item i shows entry i of the day's HalfPrice list.
    /// </summary>
    [SerializeField]
    private List<NewPlayerSupprotHaflPriceItem> m_NewPlayerSupprotHaflPriceItemList;

    /// <summary>
    /// Four type icons indexed 0 daily or recharge, 1 first special mission group, 2 second special
    /// mission group, 3 half price, as InitTypeIcon sets them.
    /// </summary>
    [SerializeField]
    private List<GameObject> m_IconList;


    /// <summary>
    /// Day currently shown. It starts at 0, so the first OnDaySwitch with a day from 1 to 7 always
    /// rebuilds.
    /// </summary>
    private int m_Day;



    #endregion

    #region 生命周期

    /// <summary>
    /// The handler is added before Init and must be matched by the -= in OnDestroy, or the event
    /// would keep calling into a destroyed panel.
    /// </summary>
    void Start()
    {
        MenuObject.Instance.onGetSevenDaysRewardResult += onGetSevenDaysRewardResult;

        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onGetSevenDaysRewardResult -= onGetSevenDaysRewardResult;
    }
    #endregion


    #region 初始化

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // Order matters: buttons are wired before the first day is shown, the daily tab is placed
        // after the day content is built, and the markers are set last.
        InitLoadIcon();
        InitDelegate();

        OnFirstCheck();
        OnPanelSwitch(0);
        InitRewardIcon();
    }

    /// <summary>
    /// 初始化Icon
    /// </summary>
    private void InitLoadIcon()
    {
        // 标签
        ResourceManager.LoadTexture(m_TextureLab, "TG3_NewPlayerSupport_Labe", true);

        // 角色
        ResourceManager.LoadTexture(m_TextureIcon, "TG3_NewPlayerSupport_Icon", true);
    }

    /// <summary>
    /// 初始化事件
    /// </summary>
    private void InitDelegate()
    {
        // Every click handler ignores the GameObject argument and maps its button to a fixed day
        // or tab number.
        m_Day01.AddClickDelegate(Day1Delegate);
        m_Day02.AddClickDelegate(Day2Delegate);
        m_Day03.AddClickDelegate(Day3Delegate);
        m_Day04.AddClickDelegate(Day4Delegate);
        m_Day05.AddClickDelegate(Day5Delegate);
        m_Day06.AddClickDelegate(Day6Delegate);
        m_Day07.AddClickDelegate(Day7Delegate);

        m_DayRewardBtn.AddClickDelegate(DayRewardDelegate);
        m_Event01Btn.AddClickDelegate(Event01Delegate);
        m_Event02Btn.AddClickDelegate(Event02Delegate);
        m_HalfBtn.AddClickDelegate(HalfDelegate);

        m_BackBtn.AddClickDelegate(BackDelegate);
    }

    /// <summary>
    /// 根据天数刷新信息
    /// </summary>
    /// <param name="_Day">天数</param>
    private void InitInfo(int _Day)
    {
    }

    /// <summary>
    /// 第一次打开该面板
    /// </summary>
    private void OnFirstCheck()
    {
        // Days past 7 are shown as day 7. A value of 0 does nothing visible: OnDaySwitch returns
        // at once because m_Day is still 0, and no checkbox branch below matches.
        int tDay = PlayerInfomation.Instance.sSevenDaysData.curDay;

        if (tDay >= 7)
        {
            tDay = 7;
        }

        OnDaySwitch(tDay);

        if (tDay == 1)
        {
            m_Day01.GetComponent<NGUICheckbox>().isChecked = true;
        }
        else if (tDay == 2)
        {
            m_Day02.GetComponent<NGUICheckbox>().isChecked = true;
        }
        else if (tDay == 3)
        {
            m_Day03.GetComponent<NGUICheckbox>().isChecked = true;
        }
        else if (tDay == 4)
        {
            m_Day04.GetComponent<NGUICheckbox>().isChecked = true;
        }
        else if (tDay == 5)
        {
            m_Day05.GetComponent<NGUICheckbox>().isChecked = true;
        }
        else if (tDay == 6)
        {
            m_Day06.GetComponent<NGUICheckbox>().isChecked = true;
        }
        else if (tDay == 7)
        {
            m_Day07.GetComponent<NGUICheckbox>().isChecked = true;
        }
    }

    /// <summary>
    /// 初始化每日领取图标显示
    /// </summary>
    private void InitRewardIcon()
    {
        // Each marker is evaluated for its own day. For curDay 3, the markers of days 4 to 7 are
        // hidden by the first check in InitDayRewardIconSingle.
        for (int i = 0; i < m_DayObjList.Count; i++)
        {
            bool tShow = InitDayRewardIconSingle(i + 1);
            m_DayObjList[i].gameObject.SetActive(tShow);
        }
    }

    /// <summary>
    /// 初始化单个的领取显示
    /// </summary>
    /// <param name="_Day"></param>
    /// <returns></returns>
    private bool InitDayRewardIconSingle(int _Day)
    {
        // A day the player has not reached never gets a marker, whatever its rewards.
        if (PlayerInfomation.Instance.sSevenDaysData.curDay < _Day)
        {
            return false;
        }

        // The checks run in order and the first true one ends the search. The result is true if
        // any of the five reward kinds reports true for the day.
        if (PlayerInfoDataTool.InitDayRewardIconSingleType_EveryDay(_Day))
        {
            return true;
        }

        if (PlayerInfoDataTool.InitDayRewardIconSingleType_Rechange(_Day))
        {
            return true;
        }

        if (PlayerInfoDataTool.InitDayRewardIconSingleType_SpecialMission(_Day, 0))
        {
            return true;
        }

        if (PlayerInfoDataTool.InitDayRewardIconSingleType_SpecialMission(_Day, 1))
        {
            return true;
        }

        if (PlayerInfoDataTool.InitDayRewardIconSingleType_HalfPrice(_Day))
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 事件

    /// <summary>
    /// 关闭面板
    /// </summary>
    /// <param name="_Obj"></param>
    private void BackDelegate(GameObject _Obj)
    {
        // Closing this panel means bringing in Home_Panel through PanelManagerCtrl.
        PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
    }

    // 天数按钮

    /// <summary>
    /// 第一天选中回调
    /// </summary>
    /// <param name="_Obj"></param>
    private void Day1Delegate(GameObject _Obj)
    {
        OnDaySwitch(1);
    }

    /// <summary>
    /// 第二天选中回调
    /// </summary>
    /// <param name="_Obj"></param>
    private void Day2Delegate(GameObject _Obj)
    {
        OnDaySwitch(2);
    }

    /// <summary>
    /// 第三天选中回调
    /// </summary>
    /// <param name="_Obj"></param>
    private void Day3Delegate(GameObject _Obj)
    {
        OnDaySwitch(3);
    }

    /// <summary>
    /// 第四天选中回调
    /// </summary>
    /// <param name="_Obj"></param>
    private void Day4Delegate(GameObject _Obj)
    {
        OnDaySwitch(4);
    }

    /// <summary>
    /// 第五天选中回调
    /// </summary>
    /// <param name="_Obj"></param>
    private void Day5Delegate(GameObject _Obj)
    {
        OnDaySwitch(5);
    }

    /// <summary>
    /// 第六天选中回调
    /// </summary>
    /// <param name="_Obj"></param>
    private void Day6Delegate(GameObject _Obj)
    {
        OnDaySwitch(6);
    }

    /// <summary>
    /// 第七天选中回调
    /// </summary>
    /// <param name="_Obj"></param>
    private void Day7Delegate(GameObject _Obj)
    {
        OnDaySwitch(7);
    }

    // 子页签按钮

    /// <summary>
    /// 每日领取选中回调
    /// </summary>
    /// <param name="_Obj"></param>
    private void DayRewardDelegate(GameObject _Obj)
    {
        OnPanelSwitch(0);
    }

    /// <summary>
    /// 活动1选中回调
    /// </summary>
    /// <param name="_Obj"></param>
    private void Event01Delegate(GameObject _Obj)
    {
        OnPanelSwitch(1);
    }

    /// <summary>
    /// 活动2选中回调
    /// </summary>
    /// <param name="_Obj"></param>
    private void Event02Delegate(GameObject _Obj)
    {
        OnPanelSwitch(2);
    }

    /// <summary>
    /// 半价大礼选中回调
    /// </summary>
    /// <param name="_Obj"></param>
    private void HalfDelegate(GameObject _Obj)
    {
        OnPanelSwitch(3);
    }
    #endregion

    #region 刷新

    /// <summary>
    /// 天数切换
    /// </summary>
    /// <param name="_Day"></param>
    private void OnDaySwitch(int _Day)
    {
        // Clicking the day already shown skips the rebuild. Because of this, reward results
        // refresh the items through UpdateBtnState rather than through this method.
        if (m_Day == _Day)
        {
            return;
        }

        m_Day = _Day;

        InitInfoDayInfo(m_Day);
    }

    /// <summary>
    /// 面板切换
    /// </summary>
    /// <param name="_Type"></param>
    private void OnPanelSwitch(int _Type)
    {
        for (int i = 0; i < m_ContentPanel.Count; i++)
        {
            // The chosen tab index sits at (0,0) and all others move to (-6000,-6000); they stay
            // active but out of view. The indexes follow the tab handlers: 0 daily, 1 event 1, 2
            // event 2, 3 half price. An index with no panel leaves every panel out of view.
            float tValue = _Type == i ? 0 : -6000;

            m_ContentPanel[i].transform.localPosition = new Vector3(tValue, tValue, 0);
        }
    }

    /// <summary>
    /// 初始化天数信息 根据天数
    /// </summary>
    /// <param name="_Day"></param>
    private void InitInfoDayInfo(int _Day)
    {
        // All four fills read DataManager.SevendaysData. For a day missing from it, the first
        // three return and keep their items as they were, the half-price fill hides all its items,
        // and the icons are still recomputed.
        initInfoDayEveryday(_Day);
        initInfoDaySpecial1(_Day);
        initInfoDaySpecial2(_Day);
        initInfoDayHalfPrice(_Day);
        InitTypeIcon(_Day);
    }

    /// <summary>
    /// 每一个天数下面的四个Icon显示
    /// </summary>
    /// <param name="_Day"></param>
    private void InitTypeIcon(int _Day)
    {
        // Icon 0 stands for both daily and recharge rewards, so it shows when either check is
        // true.
        if (PlayerInfoDataTool.InitDayRewardIconSingleType_EveryDay(_Day) ||
            PlayerInfoDataTool.InitDayRewardIconSingleType_Rechange(_Day))
        {
            m_IconList[0].gameObject.SetActive(true);
        }
        else
        {
            m_IconList[0].gameObject.SetActive(false);
        }

        if (PlayerInfoDataTool.InitDayRewardIconSingleType_SpecialMission(_Day, 0))
        {
            m_IconList[1].gameObject.SetActive(true);
        }
        else
        {
            m_IconList[1].gameObject.SetActive(false);
        }

        if (PlayerInfoDataTool.InitDayRewardIconSingleType_SpecialMission(_Day, 1))
        {
            m_IconList[2].gameObject.SetActive(true);
        }
        else
        {
            m_IconList[2].gameObject.SetActive(false);
        }

        if (PlayerInfoDataTool.InitDayRewardIconSingleType_HalfPrice(_Day))
        {
            m_IconList[3].gameObject.SetActive(true);
        }
        else
        {
            m_IconList[3].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新每天优惠的内容
    /// </summary>
    /// <param name="_Day"></param>
    private void initInfoDayEveryday(int _Day)
    {
        if (!DataManager.Instance.SevendaysData.ContainsKey(_Day))
        {
            return;
        }

        SevendaysData tSevendaysData = DataManager.Instance.SevendaysData[_Day];

        // The recharge entry takes slot 0 for every day that has a row, before any daily reward is
        // placed.
        m_EvenyDayList[0].gameObject.SetActive(true);
        m_EvenyDayList[0].Set(_Day, Type_RechangeReward);

        // Daily rewards start at slot 1. With three AllDailyReward keys, slots 1 to 3 are filled
        // and num ends at 4, so slots from 4 are hidden. The list must hold at least one more slot
        // than there are keys.
        int num = 1;
        foreach (KeyValuePair<int, List<int[]>> data in tSevendaysData.AllDailyReward)
        {
            int key = data.Key;
            m_EvenyDayList[num].gameObject.SetActive(true);
            m_EvenyDayList[num].SetType(_Day, Type_DailyReward1, key);
            num++;
        }

        for (int i = num; i < m_EvenyDayList.Count; i++)
        {
            m_EvenyDayList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新特殊奖励1
    /// </summary>
    /// <param name="_Day"></param>
    private void initInfoDaySpecial1(int _Day)
    {
        if (!DataManager.Instance.SevendaysData.ContainsKey(_Day))
        {
            return;
        }

        // Special1 is the mission type to match. Every mission row whose Type and Day both match
        // is collected by key, in the dictionary's enumeration order.
        int Special1 = DataManager.Instance.SevendaysData[_Day].Special1;

        List<int> tList = new List<int>();
        foreach (KeyValuePair<int, SevendaymissionData> aData in DataManager.Instance.SevendaymissionData)
        {
            SevendaymissionData tSevendaymissionData = aData.Value;
            if (tSevendaymissionData.Type == Special1 && tSevendaymissionData.Day == _Day)
            {
                tList.Add(aData.Key);
            }
        }

        int num = 0;
        // Only as many matches as there are slots are shown. With 5 matches and 3 slots, num ends
        // at 3 and the last two matches are left out.
        for (int i = 0; i < tList.Count; i++)
        {
            if (i < m_SpecialList1.Count)
            {
                m_SpecialList1[i].gameObject.SetActive(true);
                m_SpecialList1[i].Set(_Day, Type_Special1, tList[i]);
                num++;
            }
        }

        for (int i = num; i < m_SpecialList1.Count; i++)
        {
            m_SpecialList1[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新特殊奖励2
    /// </summary>
    /// <param name="_Day"></param>
    private void initInfoDaySpecial2(int _Day)
    {
        if (!DataManager.Instance.SevendaysData.ContainsKey(_Day))
        {
            return;
        }

        // Same as initInfoDaySpecial1, but the match uses the day's Special2 type and the items
        // are filled in m_SpecialList2 with Type_Special2.
        int Special2 = DataManager.Instance.SevendaysData[_Day].Special2;

        List<int> tList = new List<int>();
        foreach (KeyValuePair<int, SevendaymissionData> aData in DataManager.Instance.SevendaymissionData)
        {
            SevendaymissionData tSevendaymissionData = aData.Value;
            if (tSevendaymissionData.Type == Special2 && tSevendaymissionData.Day == _Day)
            {
                tList.Add(aData.Key);
            }
        }

        int num = 0;
        for (int i = 0; i < tList.Count; i++)
        {
            if (i < m_SpecialList2.Count)
            {
                m_SpecialList2[i].gameObject.SetActive(true);
                m_SpecialList2[i].Set(_Day, Type_Special2, tList[i]);
                num++;
            }
        }

        for (int i = num; i < m_SpecialList2.Count; i++)
        {
            m_SpecialList2[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新半价优惠
    /// </summary>
    /// <param name="_Day"></param>
    private void initInfoDayHalfPrice(int _Day)
    {
        // Unlike the other fills, a missing day hides every half-price item instead of keeping the
        // old ones.
        if (!DataManager.Instance.SevendaysData.ContainsKey(_Day))
        {
            for (int i = 0; i < m_NewPlayerSupprotHaflPriceItemList.Count; i++)
            {
                m_NewPlayerSupprotHaflPriceItemList[i].gameObject.SetActive(false);
            }

            return;
        }

        SevendaysData tSevendaysData = DataManager.Instance.SevendaysData[_Day];

        // The loop runs over the items, not the data. With 2 HalfPrice entries and 4 items, items
        // 0 and 1 are set with indexes 0 and 1, and items 2 and 3 are hidden.
        for (int i = 0; i < m_NewPlayerSupprotHaflPriceItemList.Count; i++)
        {
            if (i < tSevendaysData.HalfPrice.Count)
            {
                m_NewPlayerSupprotHaflPriceItemList[i].gameObject.SetActive(true);
                m_NewPlayerSupprotHaflPriceItemList[i].Set(_Day, i);
            }
            else
            {
                m_NewPlayerSupprotHaflPriceItemList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 刷新每日领取图标显示
    /// </summary>
    private void CheckDayReward()
    {
        InitRewardIcon();
    }

    /// <summary>
    /// baseType and index are not read. Every item in all four lists re-queries its own state,
    /// whichever reward changed.
    /// </summary>
    private void onGetSevenDaysRewardResult(int dayID, ESevenDaysBaseType baseType, int index)
    {
        for (int i = 0; i < m_EvenyDayList.Count; i++)
        {
            m_EvenyDayList[i].UpdateBtnState();
        }

        for (int i = 0; i < m_SpecialList1.Count; i++)
        {
            m_SpecialList1[i].UpdateBtnState();
        }

        for (int i = 0; i < m_SpecialList2.Count; i++)
        {
            m_SpecialList2[i].UpdateBtnState();
        }

        for (int i = 0; i < m_NewPlayerSupprotHaflPriceItemList.Count; i++)
        {
            m_NewPlayerSupprotHaflPriceItemList[i].UpdateBtnState();
        }

        // 刷新图标
        InitTypeIcon(dayID);

        // 刷新底部图标显示
        CheckDayReward();
    }

    /// <summary>
    /// 检测充值情况
    /// </summary>
    /// <param name="_Day"></param>
    /// <returns>0.不足 1.可领取 2.已领取 3.不显示</returns>
    public static int RechageState(int _Day)
    {
        // 3 means not shown: it is returned for a day not yet reached or one with no table row.
        int rechange = 3;

        if (PlayerInfomation.Instance.sSevenDaysData.curDay < _Day)
        {
            return rechange;
        }

        int goldCount = PlayerInfomation.Instance.sSevenDaysData.goldNum;

        // sevenDaysTable表
        if (!DataManager.Instance.SevendaysData.ContainsKey(_Day))
        {
            return 3;
        }

        SevendaysData tSevendaysData = DataManager.Instance.SevendaysData[_Day];

        // The gold check runs before the claimed check, so a day whose goldNum is below Rechange
        // reports 0 even if it was claimed. With Rechange 100, goldNum 80 gives 0, while goldNum
        // 120 and no claimed entry gives 1.
        if (goldCount < tSevendaysData.Rechange)
        {
            return 0;
        }

        if (PlayerInfomation.Instance.sSevenDaysData.eachDayMap.ContainsKey(_Day))
        {
            // 已点击
            SEachDayData tSEachDayData = PlayerInfomation.Instance.sSevenDaysData.eachDayMap[_Day];

            // Only recharge entry 0 is checked. isGot equal to 1 there gives 2, and any other
            // value or a missing entry falls through to 1.
            if (tSEachDayData.recharge.ContainsKey(0))
            {
                if (tSEachDayData.recharge[0].isGot == 1)
                {
                    return 2;
                }
            }
        }

        return 1;
    }
    #endregion
}
