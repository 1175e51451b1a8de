/*
 * Drives the sweep panel for a single map. Set stores the map ID, enables the sweep button only
 * for a starred map, fills the multi-sweep count label and shows the sweep ticket count. The sweep
 * button opens the content with a short scale tween, and the two sweep buttons send a request for
 * m_MapID and close it. Sweep results from MenuObject refresh the ticket count. The PVE max-count
 * popup event runs Vip, which asks the player to buy more attempts and, on Yes, sends a reset
 * request. Handlers are added in Start and removed in OnDestroy.
 */
using UnityEngine;

public class DropPurgeItem : MonoBehaviour
{
    [SerializeField]
    NGUILabel	m_DropPureLabel;
    [SerializeField]
    XUIButton   m_CloseBtn;
    [SerializeField]
    XUIButton   m_PurgeBtn;
    [SerializeField]
    XUIButton   m_PurgeSD01;
    [SerializeField]
    XUIButton   m_PurgeSD10;
    [SerializeField]
    GameObject  m_Content;
    [SerializeField]
    NGUILabel m_PurgeTenLabel;

    [SerializeField]
    NGUISprite m_Bg01;

    [SerializeField]
    NGUISprite m_Bg02;

    /// <summary>
    /// Written only by Set. Every request, label and lookup below reads this value, so Set must run
    /// before the buttons are used.
    /// </summary>
    int         m_MapID;

    
    
    // Use this for initialization
    void Start()
    {
        MenuObject.Instance.onSweepMap += onSweepMap;     
        MenuObject.Instance.onSupperSweepMap += onSupperSweepMap;
        MenuObject.Instance.onPVEMaxCountShowPopUp += Vip;
        // The content starts hidden so that only PurgeShow reveals it.
        NGUITools.SetActive( m_Content, false);
        Init();
    }
    void OnDestroy()
    {
        MenuObject.Instance.onSupperSweepMap -= onSupperSweepMap;
        MenuObject.Instance.onSweepMap -= onSweepMap;
        MenuObject.Instance.onPVEMaxCountShowPopUp -= Vip;

    }

    /// <summary>
    /// Both sweep replies only refresh the ticket count. The map ID and reward arguments are
    /// ignored.
    /// </summary>
    void onSupperSweepMap(int mapID,	vectorSweepReward reward, vectorSweepReward Sreward)
    {
        InitPure();
    }
    void onSweepMap(int mapID,	vectorRewardItems reward, vectorRewardItems Sreward)
    {
        InitPure();
    }

    public void         Set(int mapID)
    {
        m_MapID = mapID;
        // Set runs SetState, then InitAttackNum, then InitPure, and each one reads the m_MapID
        // that was just stored.
        SetState();
        InitAttackNum();
        InitPure();
    }

    void                InitPure()
    {
        // A GetNum result of -1 is shown as 0, so the label never shows a negative ticket count.
        int num = PlayerInfomation.Instance.BankBagData.GetNum(GameEnum.SweepTicketID) == -1 ?0 : PlayerInfomation.Instance.BankBagData.GetNum(GameEnum.SweepTicketID);
        m_DropPureLabel.text = string.Format(StringLoc.Loc("tSweepIcon"), num);
    }

    void                SetState()
    {

        // Enabled only when MapStarInfo has an entry for the map with at least one star. A missing
        // key or 0 stars falls through to disable.
        if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(m_MapID))
        {
            int starNum = PlayerInfomation.Instance.MapStarInfo[m_MapID];
            if (starNum >= 1)
            {
                m_PurgeBtn.isEnabled = true;
                return;
            }
        }
        m_PurgeBtn.isEnabled = false;

    }

    void                Init()
    {
        m_PurgeBtn.AddClickDelegate( PurgeShow);
        m_PurgeSD01.AddClickDelegate( Purge01);
        m_PurgeSD10.AddClickDelegate(Purge10);
        m_CloseBtn.AddClickDelegate( CloseBtn);
        
    }

    /// <summary>
    /// ShowWait runs before the request goes out, and the panel closes at once without waiting for
    /// the reply.
    /// </summary>
    void                Purge01(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SweepMapReq(m_MapID));
        CloseBtn(gObj);
    }

    void                Purge10(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SupperSweepMapReq(m_MapID));
        CloseBtn(gObj);
    }

    void                PurgeShow(GameObject gObj)
    {
        // Both branches start the content at one tenth of its height and tween it to full size in
        // 0.15 s. The non-VIP branch also hides the second sweep button, moves the content to y
        // -150 and resizes both backgrounds.
        if (PlayerInfoDataTool.FindVip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_Purge))
        {
            NGUITools.SetActive( m_Content, true);
            m_Content.transform.localScale = new Vector3(1, 0.1f, 1);
            TweenScale.Begin(m_Content, 0.15f, new Vector3(1, 1, 1));
        }
        else
        {
            NGUITools.SetActive(m_Content, true);
            NGUITools.SetActive(m_PurgeSD10.gameObject, false);

            m_Content.transform.localPosition = new Vector3(0,-150,0);
            m_Bg01.transform.localScale = new Vector3(480, 239.2221f,1);
            m_Bg02.transform.localScale = new Vector3(500,245.5174f,1);
            m_Content.transform.localScale = new Vector3(1, 0.1f, 1);
            TweenScale.Begin(m_Content, 0.15f, new Vector3(1, 1, 1));
        }
    }
    void                CloseBtn(GameObject gObj)
    {
        
            NGUITools.SetActive(m_Content, false);
    }

    /// <summary>
    /// Fills the multi-sweep label with the number of sweeps the player can afford today. This is
    /// the smaller of the attempts left (AttackNum minus today's attackCount) and what Energy buys
    /// at Hope each. For example, with AttackNum 10, attackCount 3, Hope 6 and Energy 30, the cost
    /// is 42 &gt; 30, so 30 / 6 = 5. With Energy 50 it is 7.
    /// </summary>
    void InitAttackNum()
    {
        int attackTimes = 10;
        int num = DataManager.Instance.LevelData[m_MapID].AttackNum;
        // A level whose AttackNum is 0 has no daily limit read here, so the label shows the
        // default of 10.
        if (num == 0)
        {
            m_PurgeTenLabel.text = string.Format(StringLoc.Loc("tMorePurge"), attackTimes);
            return;
        }
        int attackNum = 0;
        // Without valid PVE data for the map, attackCount is taken as 0, so the full AttackNum
        // counts as remaining.
        if (PlayerInfoDataTool.IsCorrectDataForPVE(m_MapID))
        {
            attackNum = PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[m_MapID].attackCount;
        }
        if (num == 0)
        {
            num = 10;
        }
        LogManager.Log_Debug("tAttackMax:" + num);
        int remainder = num - attackNum;
        
        int needHope = DataManager.Instance.LevelData[m_MapID].Hope * remainder;

        if (PlayerInfomation.Instance.Energy >=needHope)
        {
            attackTimes = remainder;
        }
        else
        {
            // Integer division drops the remainder, so Energy 29 with Hope 6 gives 4.
            attackTimes = PlayerInfomation.Instance.Energy / DataManager.Instance.LevelData[m_MapID].Hope;
        }
        // A result of zero or less, for example Energy below one Hope or attackCount past
        // AttackNum, is still shown as 1.
        attackTimes = attackTimes <= 0 ? 1 : attackTimes;

        m_PurgeTenLabel.text = string.Format(StringLoc.Loc("tMorePurge"), attackTimes);
    }

    void        Vip()
    {
        // 指定章节购买hard模式次数
        if (PlayerInfoDataTool.IsCorrectDataForPVE(m_MapID))
        {
            // When the VIP buy limit is not 999999 and today's buyCount has reached it, only the
            // tip is shown. A limit of 999999 skips this check and goes on to the price lookup.
            if (PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum) <= PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[m_MapID].buyCount && PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum) != 999999)
            {
                PlayerInfoDataTool.ShowTip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum);
            }
            else
            {
                int tmpTAttackNeedDimond = 0;
                int tmpTMaxAttackNeedDimond = 0;
                // Finds the price of the next purchase among Type 1 entries: the entry whose Num
                // equals buyCount + 1 wins and stops the loop. The other Type 1 entries seen
                // before it raise the running maximum of NeedGold. For example, with buyCount 2,
                // the entry with Num 3 supplies the price.
                foreach (var item in DataManager.Instance.ConversionNumChangeData)
                {
                    if (item.Value.Type == 1)
                    {
                        if(PlayerInfoDataTool.IsCorrectDataForPVE(m_MapID) && (PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[m_MapID].buyCount + 1) == item.Value.Num)
                        {
                            tmpTAttackNeedDimond = item.Value.NeedGold;
                            break;
                        }
                        else
                        {
                            tmpTMaxAttackNeedDimond = item.Value.NeedGold > tmpTMaxAttackNeedDimond ? item.Value.NeedGold : tmpTMaxAttackNeedDimond;
                        }
                    }
                }

                LevelData tmpTLevelData = DataManager.Instance.LevelData[m_MapID];
                if (PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum) != 999999)
                {
                    // For example, a limit of 5 and a buyCount of 2 shows 3 purchases left. If no
                    // entry matched, the price shown here stays 0.
                    int tmpTRemianingBuyCountToday = PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum) - PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[m_MapID].buyCount;
                    // Nightmare is decided by the MapTypeSub of the level's BaseMapID, not of
                    // m_MapID itself.
                    if (DataManager.Instance.LevelData[tmpTLevelData.BaseMapID].MapTypeSub == (int)GameEnum.MapTypeSub.MapTypeSub_Nightmare)
                    {
                        string tmpMessage4View = string.Format(StringLoc.Loc("tBuyNightMareTips"), tmpTAttackNeedDimond, tmpTRemianingBuyCountToday);
                        PanelManagerCtrl.ShowConfirm(tmpMessage4View, AddHardNum);
                    }
                    else
                    {
                        string str1 = string.Format(StringLoc.Loc("tBuyHardModeTips"), tmpTAttackNeedDimond, tmpTRemianingBuyCountToday);
                        PanelManagerCtrl.ShowConfirm(str1, AddHardNum);
                    }
                }
                else
                {
                    // With the 999999 limit, a purchase number that has no matching entry falls
                    // back to the highest Type 1 price found.
                    if (tmpTAttackNeedDimond != 0)
                    {
                        if (DataManager.Instance.LevelData[tmpTLevelData.BaseMapID].MapTypeSub == (int)GameEnum.MapTypeSub.MapTypeSub_Nightmare)
                        {
                            string tmpMessage4View = string.Format(StringLoc.Loc("tBuyNightMareTips2"), tmpTAttackNeedDimond);
                            PanelManagerCtrl.ShowConfirm(tmpMessage4View, AddHardNum);
                        }
                        else
                        {
                            string tmpStr = string.Format(StringLoc.Loc("tBuyHardModeTips2"), tmpTAttackNeedDimond);
                            PanelManagerCtrl.ShowConfirm(tmpStr, AddHardNum);
                        }
                    }
                    else
                    {
                        if (DataManager.Instance.LevelData[tmpTLevelData.BaseMapID].MapTypeSub == (int)GameEnum.MapTypeSub.MapTypeSub_Nightmare)
                        {
                            string tmpMessage4View = string.Format(StringLoc.Loc("tBuyNightMareTips2"), tmpTMaxAttackNeedDimond);
                            PanelManagerCtrl.ShowConfirm(tmpMessage4View, AddHardNum);
                        }
                        else
                        {
                            string tmpStr = string.Format(StringLoc.Loc("tBuyHardModeTips2"), tmpTMaxAttackNeedDimond);
                            PanelManagerCtrl.ShowConfirm(tmpStr, AddHardNum);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only a Yes answer sends the reset request for m_MapID. Any other result closes with no
    /// effect.
    /// </summary>
    void AddHardNum(PopupEndResult Result)
    {
        if (Result == PopupEndResult.PopupEndResult_Yes)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ResetPveMapCount(m_MapID));
        }
    }
}
