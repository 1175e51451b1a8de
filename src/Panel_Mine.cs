/*
 * Shows the player's mine holes as a horizontally dragged grid of MineInfoItem cards and keeps it
 * in step with PlayerInfomation.Instance.MineinfoSimpleVec. Start subscribes to MenuObject events
 * and builds the grid once. After that, server pushes refresh, update or remove single cards, and
 * closing the search dialog runs a full three-pass resync. Buttons send explore requests, open the
 * history and invite dialogs, or return to PVPStart_Panel. Panel_SerachMine.AttackPubilcMineID is
 * shared with the search flow as a one-shot scroll target: MoveAndCreate scrolls to the matching
 * card and then resets it to 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_Mine : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_AttackMineLabel;
    [SerializeField]
    private NGUILabel m_ApplyNumLabel;
    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_MiningBtn;
    [SerializeField]
    private XUIButton m_SearchBtn;
    [SerializeField]
    private XUIButton m_RecordBtn;
    [SerializeField]
    private XUIButton m_ApplyBtn;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private NGUIDraggablePanel m_DragPanel;
    [SerializeField]
    private MineInfoItem m_PrefabMineItem;
    [SerializeField]
    private NGUILabel m_MineNum;
    [SerializeField]
    private IndexIconItem m_IndexIcon;
    [SerializeField]
    private NGUICenterOnChild m_CenterOnChild;
    [SerializeField]
     private GameObject m_TipGameObj;
    [SerializeField]
    private NGUILabel m_AddTime;
    [SerializeField]
    private XUIButton m_MineRuleBtn;
    /// <summary>
    /// Cards in grid order. An index in this list is what m_IndexIcon shows and what MoveAndCreate
    /// multiplies by the cell width, so the list must change together with the grid's children.
    /// </summary>
    private List<MineInfoItem> m_MineList = new List<MineInfoItem>();

    private MineHoleSimpleInfo m_SetDefMineTeamInfo;


    /// <summary>
    /// Counter used only for card names. It only grows, so names stay unique after removals;
    /// UpdateSelectIndex relies on that to map a centered object back to a list index.
    /// </summary>
    private int MineIndex = 0;

    /// <summary>
    /// Static so other code can set it before this panel is destroyed. OnDestroy reads it to decide
    /// whether to drop the pending search, then sets it back to false, so each setting covers one
    /// destroy.
    /// </summary>
    public static bool GiveUpSearch = false;    //是否放弃查找

    void Start()
    {
		//追加Escape退出按键锁定
		InputManager.Instance.Register(IBackDeleagte);

        //事件
        MenuObject.Instance.onUpdateMineHoleSimpleInfo += onUpdateMineHoleSimpleInfo;
        MenuObject.Instance.onexploreMineResult += onexploreMineResult;
        // The manage-info event reuses InitSearchCDEndTime, which refreshes both the cost label
        // and the attack count.
        MenuObject.Instance.onupdateMineHoleManageInfo += InitSearchCDEndTime;
        MenuObject.Instance.onRecvNewMineInvite += onRecvNewMineInvite;
        MenuObject.Instance.onsendServerMineHoleList += onsendServerMineHoleList;
        MenuObject.Instance.on_NewCardMove += On_NewCardMove;
        Init();
    }

    void Update()
    {

    }

    void OnDestroy()
    {
		//追加Escape退出按键锁定
		InputManager.Instance.UnRegister(IBackDeleagte);

        //事件
        MenuObject.Instance.onUpdateMineHoleSimpleInfo -= onUpdateMineHoleSimpleInfo;
        MenuObject.Instance.onexploreMineResult -= onexploreMineResult;
        MenuObject.Instance.onupdateMineHoleManageInfo -= InitSearchCDEndTime;
        MenuObject.Instance.onRecvNewMineInvite -= onRecvNewMineInvite;
        MenuObject.Instance.onsendServerMineHoleList -= onsendServerMineHoleList;
        MenuObject.Instance.on_NewCardMove -= On_NewCardMove;
        // Unless GiveUpSearch was set, leaving this panel discards the pending search result
        // through PlayerInfoDataTool.RemoveSearchMine.
        if (!GiveUpSearch)
        {
            PlayerInfoDataTool.RemoveSearchMine();
        }
        GiveUpSearch = false;
    }

    void Init()
    {
        m_MineRuleBtn.AddClickDelegate(MineRuleDelegate);

        //事件
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_MiningBtn.AddClickDelegate(MiningDelegate);
        m_SearchBtn.AddClickDelegate(SearchDelegate);
        m_RecordBtn.AddClickDelegate(RecordDelegate);
        m_ApplyBtn.AddClickDelegate(ApplyDelegate);

        InitInfo();
    }

    void InitSearchCDEndTime()
    {
        // Passes GameEnum.SearchMineCost + GameEnum.GetMoneyType(1) as the single argument to the
        // localized price pattern. It then refreshes the attack label, because this method also
        // serves the manage-info event.
        m_AddTime.text = string.Format(StringLoc.Loc("UI_RechargePrice"), GameEnum.SearchMineCost + GameEnum.GetMoneyType(1));
        InitAttackMine();
    }

    /// <summary>
    /// 接收所由矿洞邀请 对本地矿洞进行填充
    /// </summary>
    void onsendMyMineHoleInviteInfoList()
    {
        InitApplyNum();      
    }

    void InitInfo()
    {
        //初始化 占矿上限
        InitAttackMine();

        //初始化所有矿坑
        InitAllItem();

        //初始化默认邀请矿工CD
        InitSearchCDEndTime();

        //初始化 邀请数量
        InitApplyNum();

        // Hooked after the grid is built, so the index icon follows whichever card the drag panel
        // settles on.
        InitIndex();
    }

    void InitIndex()
    {
        // InitIndex is reached only through Start, Init and InitInfo, so this handler is added
        // once per panel.
        m_CenterOnChild.onFinished += UpdateSelectIndex;
    }

    void UpdateSelectIndex()
    {

        // When nothing is centered, the icon falls back to index 0.
        if (m_CenterOnChild.centeredObject == null)
        {
            Debug.LogError("Select name:" + "Null");
            m_IndexIcon.Set(0);
            return;
        }
       string tName = m_CenterOnChild.centeredObject.name;

        // Finds the list index by comparing names, which InitItem makes unique. If no card
        // matches, the icon keeps its last value.
        for (int i = 0, max = m_MineList.Count; i < max; i++)
        {
           MineInfoItem tItem = m_MineList[i];
            if (tItem.gameObject.name.Equals(tName))
            {
                m_IndexIcon.Set(i); 
                break;
            }
        }
        
    }
    /// <summary>
    /// 初始化 占矿上限
    /// </summary>
    void InitAttackMine()
    {
        // Shows the player's attackMoney against GameEnum.MineAttackMax through the localized
        // tAttackMine pattern.
        m_AttackMineLabel.text = string.Format(StringLoc.Loc("tAttackMine"), PlayerInfomation.Instance.ManageMineInfoSimple.attackMoney, GameEnum.MineAttackMax);
    }
    /// <summary>
    /// 初始化所有矿坑
    /// </summary>
    void InitAllItem()
    {

        // Without the server's list, nothing is built and the count, tip and index labels are left
        // as they were.
        if (PlayerInfomation.Instance.MineinfoSimpleVec == null)
        {
            Debug.LogError("PlayerInfomation.Instance.MineinfoSimpleVec is Null");
            return;
        }

        m_MineList.Clear();
        for (int i = 0, max = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < max; i++)
        {
            MineHoleSimpleInfo tInfo = PlayerInfomation.Instance.MineinfoSimpleVec[i];
            LogManager.Log_Debug("tInfo:" + tInfo.mineOwnerNick +":"+tInfo.isMineValild);
            // The player's own mines are always shown. Other players' mines are shown only when
            // isMineValild returns false; for example, [own, other valid, other not valid] gives
            // two cards.
            if (tInfo.mineOwnerNick == PlayerInfomation.Instance.NickName)
            {
                InitItem(tInfo);
            }
            else if (tInfo.mineOwnerNick != PlayerInfomation.Instance.NickName && PlayerInfoDataTool.isMineValild(tInfo) == false)       //别人的矿一场否就显示
            {
                InitItem(tInfo);
            }
        }

        InitTips();

        // InitItem already updates the max per card. Repeating it here also covers an empty list,
        // which sets 0. Reposition then lays out all new children at once.
        m_IndexIcon.UpdateMaxNum(m_MineList.Count);
        m_Grid.Reposition();

        InitMineNum();

        // Scrolls to a mine the search flow targeted, if one matches.
        MoveAndCreate();
    }
    /// <summary>
    /// 初始化矿坑数量
    /// </summary>
    void InitMineNum()
    {
        // Counts the displayed cards rather than the server list; for example, 3 cards and
        // MineMaxNum 5 gives "3/5".
        m_MineNum.text = string.Format(StringLoc.Loc("tMineNum"), m_MineList.Count +"/" + PlayerInfomation.Instance.MineMaxNum);
    }
    /// <summary>
    /// 初始化申请数量
    /// </summary>
    void InitApplyNum()
    {
       int tCount = PlayerInfomation.Instance.MineHoleInviteInfoList.Count;  
       m_ApplyNumLabel.text = tCount.ToString();
       // Hides the badge (the label's parent object) when there are no invites, so "0" is never
       // shown.
       NGUITools.SetActive(m_ApplyNumLabel.gameObject.transform.parent.gameObject, (tCount == 0) ? false : true);
    }

    #region 业务逻辑
    //-------------------------------------------------
    //-------------------------------------------------

    /// <summary>
    /// 返回
    /// </summary>
    void BackDelegate(GameObject gObj)
    {
        IBackDeleagte();
    }

	/// <summary>
	/// Shared by the back button and by the Escape registration made in Start.
	/// </summary>
	void IBackDeleagte()
	{
		PanelManagerCtrl.BringIn("PVPStart_Panel", SwitchType.None); 
	}

    /// <summary>
    /// 挖掘
    /// </summary>
    void MiningDelegate(GameObject gObj)
    {
        // Type 0 for mining; the search button sends 1. The value is wrapped in EMineHoleType for
        // the explore request.
        SendMessageForSearchMine(0);
    }

    void MineRuleDelegate(GameObject gObj)
    {
    }

    /// <summary>
    /// 查找
    /// </summary>
    void SearchDelegate(GameObject gObj)
    {
        SendMessageForSearchMine(1);
    }

    /// <summary>
    /// 向服务器请求查找
    /// </summary>
    void SendMessageForSearchMine(int pMineType)
    {
        // Stops the request if one of the player's own valid mines has no cards. TestMineIsNull
        // has already scrolled to that mine and shown the popup.
        if (TestMineIsNull()) { return; }
        //增加浏览控制
        EMineHoleType tType = new EMineHoleType();
        tType.Set(pMineType);
        // Shows the wait overlay, clears any earlier search result, then sends. The reply is
        // handled by onexploreMineResult.
        PanelManagerCtrl.ShowWait();
        PlayerInfoDataTool.RemoveSearchMine();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.exploreMine(tType));
    }
    /// <summary>
    /// 弹出提示是 从上到下检查
    /// </summary>
    /// <returns></returns>
    bool TestMineIsNull()
    {

        for (int i = 0; i < m_MineList.Count; i++)
        {
            MineInfoItem tInfo = m_MineList[i];
            // Checks from the first card to the last and stops at the first card that is the
            // player's own, is valid and has an empty cardinfo.iteminfos. It sets
            // AttackPubilcMineID so MoveAndCreate scrolls there; MoveAndCreate also resets the ID
            // to 0.
            if (tInfo.MineInfo.mineOwnerNick == PlayerInfomation.Instance.NickName && PlayerInfoDataTool.isMineValild(tInfo.MineInfo) && tInfo.MineInfo.cardinfo.iteminfos.Count == 0)
            {
                Panel_SerachMine.AttackPubilcMineID = tInfo.MineInfo.mineID;
                MoveAndCreate();
                //弹出提示创建是从首到尾
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tCannotSerachMin"), null);
                return true;
            }
        }
        return false;

    }

    /// <summary>
    /// 历史记录
    /// </summary>
    void RecordDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("MineHistroy_Dlg");
    }

    /// <summary>
    /// 申请列表
    /// </summary>
    void ApplyDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("MineLookInfo_Dlg");
        // Gets the component straight after ShowDialog, so it depends on ShowDialog having created
        // MineLookInfo_Dlg by the time it returns.
        PanelManagerCtrl.GetDialogComponent<Panel_MineLookInfo>("MineLookInfo_Dlg").Set();
    }
    /// <summary>
    /// 初始化信息
    /// </summary>
    void InitMineHoleSimpleInfo(MineHoleSimpleInfo pInfo)
    {

    }

    /// <summary>
    /// 创建Item项
    /// </summary>
    void InitItem(MineHoleSimpleInfo pInfo)
    {
        // Instantiates the prefab under the grid without repositioning. Callers that add single
        // cards must call Reposition themselves.
        GameObject tGameObj = NGUITools.AddChild(m_Grid.gameObject, m_PrefabMineItem.gameObject);
        MineInfoItem tItem = tGameObj.GetComponent<MineInfoItem>();

        tItem.Set(pInfo);
        m_MineList.Add(tItem);
        // Increments before naming, so the first card is "0001". A counter at 12 names the next
        // card "0013".
        MineIndex++;
        tItem.name = string.Format("{0:0000}", MineIndex);
        // Keeps the index icon's max and the empty-list tip in step with each added card.
        m_IndexIcon.UpdateMaxNum(m_MineList.Count);
        InitTips();
    }
    /// <summary>
    /// 创建一个新的矿坑Item
    /// </summary>
    void CreateSimpleMineItem(MineHoleSimpleInfo pInfo)
    {
        InitItem(pInfo);
        // Single-card add with immediate layout, unlike bare InitItem.
        m_Grid.Reposition();

    }

    void InitTips()
    {
        // The tip is visible only while there are no cards.
        m_TipGameObj.SetActive(m_MineList.Count == 0);
    }

    /// <summary>
    /// 更新所有的矿坑
    /// </summary>
    void UpdateAllMineInfo()
    {
        // First pass updates each card whose mineID appears in the server list. There is no break,
        // so if an ID appears twice, the later entry wins.
        for (int i = 0, max = m_MineList.Count; i < max; i++)
        {
           MineInfoItem tItme = m_MineList[i];
           for (int j = 0, Max = PlayerInfomation.Instance.MineinfoSimpleVec.Count; j < Max; j++)
           {
               MineHoleSimpleInfo tInfo = PlayerInfomation.Instance.MineinfoSimpleVec[j];
               if (tInfo.mineID == tItme.MineInfo.mineID)
               {
                   tItme.Set(tInfo);
               }
           }
        }

        // Second pass walks backwards so RemoveAt(i) does not shift entries still to be checked.
        // Cards whose mineID no longer appears in the server list are removed.
        for (int i = m_MineList.Count - 1; i >= 0; i--)
        {
            MineInfoItem tItme = m_MineList[i];
           

            bool tHasFlag = true;
            for (int j = 0, Max = PlayerInfomation.Instance.MineinfoSimpleVec.Count; j < Max; j++)
            {
                MineHoleSimpleInfo tInfo = PlayerInfomation.Instance.MineinfoSimpleVec[j];
                if (tInfo.mineID == tItme.MineInfo.mineID)
                {
                    tHasFlag = false;
                    break;
                }
            }
            if (tHasFlag)
            {
                // Detaching first takes the object out of the grid before Reposition runs, since
                // Unity's Destroy only takes effect at the end of the frame.
                tItme.gameObject.transform.parent = null;
                Destroy(tItme.gameObject);
                m_MineList.RemoveAt(i); 
            }
        }

        // Third pass adds a card for each server entry that has none. This includes entries that
        // InitAllItem's ownership filter left out.
        for (int i = 0, max = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < max; i++)
        {
            MineHoleSimpleInfo tInfo = PlayerInfomation.Instance.MineinfoSimpleVec[i];
            bool tHasFlag = false;
            for (int j = 0; j < m_MineList.Count; j++)
            {
                MineInfoItem tItme = m_MineList[j];
                if (tItme.MineInfo.mineID == tInfo.mineID)
                {
                    tHasFlag = true;
                    break;
                }
            }
            if (!tHasFlag)
            {
                InitItem(tInfo);
            }
        }
        // Runs after all three passes so the count, layout and tip reflect the final list.
        InitMineNum();
        m_Grid.Reposition();
        InitTips();
    }

    void MoveAndCreate()
    {

        // Looks up the target mineID. With no match, or a target of 0 that no card has, the scroll
        // position stays as it is.
        bool tFlag = false;
        int tIndex = 0;
        for (int i = 0, max = m_MineList.Count; i < max; i++)
        {
            MineInfoItem tItme = m_MineList[i];
            if (tItme.MineInfo.mineID == Panel_SerachMine.AttackPubilcMineID)
            {
                tFlag = true;
                tIndex = i;
                break;
            }
        }
        if (tFlag)
        {
            // Cards are one cellWidth apart, so index i comes into view at x = -cellWidth * i; for
            // example, cellWidth 200 and index 3 gives x = -600. z is fixed at -1, whereas
            // MovePanel keeps the current z.
            Vector3 TargetPos = new Vector3(-m_Grid.cellWidth * tIndex, m_DragPanel.gameObject.transform.localPosition.y, -1);
            SpringPanel.Begin(m_DragPanel.gameObject, TargetPos, 12);
            m_IndexIcon.Set(tIndex);
        }

        // Reset every time, so a later call cannot reuse a stale target.
        Panel_SerachMine.AttackPubilcMineID = 0;
    }

    void On_NewCardMove(bool _Flag)
    {
        // Moves the panel far off screen instead of deactivating it, so the object and its
        // subscriptions stay alive. True puts it back at the origin.
        if (_Flag)
        {
            this.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            this.transform.localPosition = new Vector3(0, 6000, 0);
        }
    }

    #endregion 业务逻辑

    #region 各种事件

    /// <summary>
    /// 接收新的挖矿结果
    /// </summary>
    void onexploreMineResult(vectorMineHoleSimpleInfo mineIDList)
    {

        // Opens the search dialog only when Panel_SerachMine.AccectResponseFlag is false and the
        // reply holds at least one mine. Only the first entry is passed to the dialog.
        if (!Panel_SerachMine.AccectResponseFlag&& mineIDList.Count > 0)
        {
            PanelManagerCtrl.ShowDialog("SearchMine_Dlg");
            Panel_SerachMine tItem = PanelManagerCtrl.GetDialogComponent<Panel_SerachMine>("SearchMine_Dlg");

            tItem.Set((MineHoleSimpleInfo)mineIDList[0]);
            // On close, OnCloseBtn resyncs the whole grid and scrolls to AttackPubilcMineID if it
            // matches a card.
            tItem.onCloseBtn += OnCloseBtn;
        }
    }
    //查找到矿坑
    void OnCloseBtn()
    {

        UpdateAllMineInfo();
        MoveAndCreate();
    }
    /// <summary>
    /// 接收新的邀请
    /// </summary>
    void onRecvNewMineInvite(vectorMineHoleInviteInfo vectorMIneInvite)
    {
        InitApplyNum();
    }

    /// <summary>
    /// 接收到，服务器矿坑更新
    /// </summary>
    void onUpdateMineHoleSimpleInfo(OperationResponse Result, MineHoleSimpleInfo pInfo)
    {

        // Succeed changes nothing. Update refreshes one card and Remove deletes one; Reposition
        // runs for every result.
        if (Result == OperationResponse.Succeed)
        {
        }
        else if (Result == OperationResponse.Update)
        {

            OnUpdateMineHole(pInfo);
        }
        else if (Result == OperationResponse.Remove)
        {
            OnRemoveMineHole(pInfo);
        }
        m_Grid.Reposition();
        
        
    }

    void OnAddMineHole(MineHoleSimpleInfo pInfo)
    {
        InitItem(pInfo);
    }

    void OnRemoveMineHole(MineHoleSimpleInfo pInfo)
    {
        // The loop breaks right after RemoveAt, so the cached max is never used past the shortened
        // list.
        for (int i = 0, max = m_MineList.Count; i < max; i++)
        {
            MineSimpleInfoItem tItem = m_MineList[i];
            if (tItem.MineInfo.mineID == pInfo.mineID)
            {
                m_MineList.RemoveAt(i);
                tItem.gameObject.transform.parent = null;
                Destroy(tItem.gameObject);
                break;
            }
        }
        // Refreshes the icon max, count and tip after the removal, and resets the drag panel's
        // position once the grid is laid out again.
        m_IndexIcon.UpdateMaxNum(m_MineList.Count);
        InitMineNum();
        m_Grid.Reposition();
        m_DragPanel.ResetPosition();
        InitTips();
    }

    void OnUpdateMineHole(MineHoleSimpleInfo pInfo)
    {
        //寻找相同的

        for (int i = 0, max = m_MineList.Count; i < max; i++)
        {
            MineSimpleInfoItem tItem = m_MineList[i];
            // Updates the first card with the same mineID. An unknown ID changes nothing except
            // re-rendering the count label.
            if (tItem.MineInfo.mineID == pInfo.mineID)
            {
                tItem.Set(pInfo);
                break;
            }
        }
        InitMineNum();
    }

    void MovePanel(int tIndex)
    {
        // Negative indexes clamp to 0; for example, -2 scrolls to the first card.
        tIndex = (tIndex <= 0) ? 0 : tIndex;
        Transform tPanelTransform = m_DragPanel.transform;
        Vector3 TargetPos = new Vector3(-m_Grid.cellWidth * tIndex, tPanelTransform.localPosition.y, tPanelTransform.localPosition.z);

        SpringPanel.Begin(m_DragPanel.gameObject, TargetPos, 12);
    }

    /// <summary>
    /// 服务器主动发送向矿坑信息
    /// </summary>
    void onsendServerMineHoleList()
    {
        // Updates existing cards in place and uses the first matching entry. Unlike
        // UpdateAllMineInfo, it neither adds nor removes cards.
        for (int i = 0; i < m_MineList.Count; i++)
        {
            long tID = m_MineList[i].MineInfo.mineID;
            for (int j = 0; j < PlayerInfomation.Instance.MineinfoSimpleVec.Count; j++)
            {
                MineHoleSimpleInfo tInfo = PlayerInfomation.Instance.MineinfoSimpleVec[j];
                if (tInfo.mineID == tID)
                {
                      m_MineList[i].Set(tInfo);     
                      break;
                }
            }
            
        }

    }

    #endregion


}
