/*
 * Feeds experience items into a chosen card to level it up and then plays the upgrade animation.
 * The main card comes from Set or, on Start, from a bag slot left in TempData before the
 * item-select panel opened. The chosen items return through TempData under
 * "CardBagSelect_slotVec", written by that panel or by the auto-choose routine, and fill the
 * holders, the gold cost and the expected gain. The upgrade button turns the holders into
 * slot/count pairs and sends a level-up request, asking for confirmation first if the card would
 * pass the player's level. The success event runs a coroutine that locks the camera, flies effects
 * from each holder to the main card, reloads the card and, on a level change, opens the result
 * dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_CardUpgrade : MonoBehaviour
{
    #region 奖励升级面板
    [SerializeField]
    NGUILabel m_ExpNum;
    [SerializeField]
    CardExpItem m_CardExpInfo;
    [SerializeField]
    PlayVfxItem m_PlayVFXItem01;
    [SerializeField]
    PlayVfxItem m_PlayVFXItem02;
    [SerializeField]
    GameObject m_LevelupSuccess;
    [SerializeField]
    Transform m_LevelupSuccessEnd;
    [SerializeField]
    Transform m_LevelupSuccessStart;
    #endregion

    #region 列表区
    [SerializeField]
    List<GameObject> m_CenterVFXList;
    [SerializeField]
    List<Transform> m_TranList;
    [SerializeField]
    Transform m_Holder;
    [SerializeField]
    List<GameObject> m_Effect;//飞出
    #endregion

    #region Btn
    [SerializeField]
    XUIButton m_BackBtn;
    [SerializeField]
    XUIButton m_AutoChooseBtn;
    [SerializeField]
    XUIButton m_UpgradeBtn;
    #endregion

    #region tLayer4 Holder And Select
    [SerializeField]
    List<BagShowItem> m_CardHolderList;
    [SerializeField]
    Cardholder m_SelectHolder;
    #endregion

    #region 升级花费
    [SerializeField]
    NGUILabel m_CostUpgradeLab;
    #endregion

    #region Field
    /// <summary>
    /// InitSpeed drives the ring spin in Update; the animation raises it to MaxSpeed and then sets
    /// it back to 1.
    /// </summary>
    public float InitSpeed;
    public float MaxSpeed;
    /// <summary>
    /// The sum of the upgrade price of each filled holder, recomputed by InitCostMoney.
    /// </summary>
    int m_NeedGold;
    CardInfo m_CardInfo;
    #endregion

    [SerializeField]
    Transform m_Ring1;
    [SerializeField]
    Transform m_Ring2;
    [SerializeField]
    XUIButton m_Exchangebtn;
    #region mono
    void Start()
    {
        Panel_Top.Instance.ShowBottom(false);
        MenuObject.Instance.onLevelUpCardOK += onLevelUpCardOK;
        MenuObject.Instance.OnNoEnoughCoin += OnNoEnoughCoin;
        MenuObject.Instance.onUpdateExpCard += InitCardExpNum;

        // Coming back from the item-select panel: IntoSelectCard stored the main card's bag slot,
        // and it is removed here once read. If that slot is no longer in the player's card data,
        // Set is not called.
        if (TempData.GlobalDatas.HaveData("Panel_CardUpgrade_MainCardID"))
        {
            int pCardSlot = TempData.GlobalDatas.GetData<int>("Panel_CardUpgrade_MainCardID");
            var Temp = TempData.GlobalDatas.RemoveData("Panel_CardUpgrade_MainCardID");//Clear
            if (PlayerInfomation.Instance.CardData.ContainsKey(pCardSlot))
            {
                Set(PlayerInfomation.Instance.CardData[pCardSlot]);
            }
        }
        InputManager.Instance.Register(IBackDelegate);
        // The tutorial registration gets an empty handler, so the tutorial back input does nothing
        // here.
        InputManager.Instance.RegisterForTutorial(IBackNull);
    }

    void Update()
    {        
        // The rings turn in opposite directions, the first 1.2 times as fast as the second.
        m_Ring1.Rotate(0, 0, -12 * InitSpeed * Time.deltaTime);
        m_Ring2.Rotate(0, 0, 10 * InitSpeed * Time.deltaTime);
    }

    /// <summary>
    /// Records whether this panel currently holds the CameraTool lock.
    /// </summary>
    private bool m_CameraLocked;

    void OnDestroy()
    {
        MenuObject.Instance.onLevelUpCardOK -= onLevelUpCardOK;
        MenuObject.Instance.OnNoEnoughCoin -= OnNoEnoughCoin;
        MenuObject.Instance.onUpdateExpCard -= InitCardExpNum;
        InputManager.Instance.UnRegister(IBackDelegate);
        InputManager.Instance.UnRegisterForTutorial(IBackNull);
        if (m_CameraLocked)
            CameraTool.Lock(false);
    }
    #endregion

    #region Init
    public void Set(CardInfo cCardInfo)
    {
        m_CardInfo = cCardInfo;
        // An empty item list resets the expected gain before Init reloads any pending selection
        // from TempData.
        m_CardExpInfo.Set(m_CardInfo, new List<int>());
        Init();
    }

    void Init()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_AutoChooseBtn.AddClickDelegate(AutoDelegate);
        m_UpgradeBtn.AddClickDelegate(UpgradeDelegate);
        m_Exchangebtn.AddClickDelegate(ExchangeDelegate);
        NGUITools.SetActive(m_LevelupSuccess, false);

        // The holders are filled before InitCostMoney prices them and before InitMainCard and the
        // item counts are drawn.
        InitHolderDelgate();
        InitHolderInfo();
        InitCostMoney();
        InitMainCard();
        InitCardExpNum();
    }

    void InitCardExpNum()
    {
        // Counts the player's stock of the three experience items by fixed ID and shows each as
        // "icon × n". An item missing from the list shows 0.
        int itemNum1 = 0;
        int itemNum2 = 0;
        int itemNum3 = 0;

        List<BankItem> nowExpCardList = PlayerInfoDataTool.GetExpCardList();
        for (int i = 0; i < nowExpCardList.Count; i++)
        {
            if (nowExpCardList[i].ID == 4001100)
            {
                itemNum1 = PlayerInfomation.Instance.BankBagData.GetNum(nowExpCardList[i].ID);
            }

            if (nowExpCardList[i].ID == 4002100)
            {
                itemNum2 = PlayerInfomation.Instance.BankBagData.GetNum(nowExpCardList[i].ID);
            }

            if (nowExpCardList[i].ID == 4003100)
            {
                itemNum3 = PlayerInfomation.Instance.BankBagData.GetNum(nowExpCardList[i].ID);
            }
        }
        string spr01 = GameEnum.ItemSmallIcon[0] + " " + "×" + " " + itemNum1;
        string spr02 = GameEnum.ItemSmallIcon[1] + " " + "×" + " " + itemNum2;
        string spr03 = GameEnum.ItemSmallIcon[2] + " " + "×" + " " + itemNum3;

        m_ExpNum.text = spr01 + "     " + spr02 + "     " + spr03;

    }

    void InitMainCard()
    {
        if (m_CardInfo == null)
        {
            m_SelectHolder.MakeEmpty();
        }
        else
        {
            m_SelectHolder.Set(m_CardInfo);
        }
    }

    void InitCostMoney()
    {
        m_NeedGold = 0;
        for (int i = 0; i < m_CardHolderList.Count; i++)
        {
            BagShowItem tBankItem = m_CardHolderList[i];
            if (!tBankItem.IsEmpty)
            {
                m_NeedGold += PlayerInfoDataTool.GetUpgradeNeedMoney(tBankItem.ItemID);
            }
        }

        string tColor = "[ffffff]";
        // The cost switches to the second color tag when it exceeds the player's coins.
        if (m_NeedGold > PlayerInfomation.Instance.Coin)
        {
            tColor = "[FF0000]";
        }

        // The localized format takes the cost as {0} and the color tag as {1}; with no items
        // chosen the label is cleared.
        if (m_NeedGold != 0)
        {
            m_CostUpgradeLab.text = string.Format(StringLoc.Loc("tCost"), m_NeedGold, tColor);
        }
        else
        {
            m_CostUpgradeLab.text = string.Empty;
        }

    }

    void InitHolderDelgate()
    {
        for (int i = 0, imax = m_CardHolderList.Count; i < imax; i++)
        {
            m_CardHolderList[i].gameObject.GetComponent<XUIButton>().AddClickDelegate(IntoSelectCard);
        }
    }

    void InitHolderInfo()
    {
        // Runs only when a selection is pending and removes it after reading, so the same list is
        // not applied again. Holders beyond the list's length are emptied, and the whole list,
        // including IDs beyond the holder count, goes to m_CardExpInfo.
        if (TempData.GlobalDatas.HaveData("CardBagSelect_slotVec"))
        {
            //这个数据进行共享
            List<int> tMaterialBankID = TempData.GlobalDatas.GetData<List<int>>("CardBagSelect_slotVec");
            var xTemp = TempData.GlobalDatas.RemoveData("CardBagSelect_slotVec");
            for (int i = 0, imax = m_CardHolderList.Count; i < imax; i++)
            {
                if (i < tMaterialBankID.Count)
                {
                    m_CardHolderList[i].Set(tMaterialBankID[i], 0);
                }
                else
                {
                    m_CardHolderList[i].MakeEmpty();
                }
            }
            m_CardExpInfo.Set(m_CardInfo, tMaterialBankID);
        }

    }
    #endregion

    #region Delegate
    void IntoSelectCard(GameObject gObj)
    {
        // Stores the main card's slot so that Start can restore it when this panel is brought
        // back.
        TempData.GlobalDatas.AddData("Panel_CardUpgrade_MainCardID", m_CardInfo.bagSlot);
        //没有经验的物品不能吃
        PanelManagerCtrl.BringIn("MaterialBagSelect_Panel", SwitchType.None);
        List<BankItem> tBankItem = PlayerInfoDataTool.GetExpCardList();
        List<int> tBankIDList = new List<int>();
        for (int i = 0; i < tBankItem.Count; i++)
        {
            // Expands each stack into one entry per unit, so a stack of 3 adds its ID three times.
            for (int j = tBankItem[i].Count, jmax = 0; j > jmax; j--)
            {
                tBankIDList.Add(tBankItem[i].ID);
            }
        }
        Debug.LogError(tBankIDList.Count);
        // The select panel receives 6, the same count FindExp caps at, this panel's name, and the
        // expanded ID list.
        PanelManagerCtrl.GetPanelComponent<Panel_Materialbag_Select>("MaterialBagSelect_Panel").Set(6, "CardUpgrade_Panel", tBankIDList);
    }

    void BackDelegate(GameObject gObj)
    {
        IBackDelegate();

    }

    void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("CardInfoHome_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_HomeCardInfo>("CardInfoHome_Panel").Set(m_CardInfo);
    }

    void IBackNull()
    {
    }

    void AutoDelegate(GameObject gObj)
    {
        FindExp();
    }

    /// <summary>
    /// Picks up to 6 units, highest item ID first. A unit is taken only while the remaining room
    /// from CalMaxExp is strictly greater than its IntParam experience, which is then subtracted.
    /// With room 500 and items of 300 and 100: one 300 leaves 200, a second 300 is skipped, one 100
    /// leaves 100, and further 100s no longer fit.
    /// </summary>
    void FindExp()
    {
        List<BankItem> tEarExpCardList = PlayerInfoDataTool.GetExpCardList();

        List<int> tIntCardList = new List<int>();
        tEarExpCardList.Sort((a, b) => { return b.ID.CompareTo(a.ID); });
        int tMaxExp = CalMaxExp();
        int tMaxSelectCount = 6;
        int tCount = 0;
        for (int i = 0; i < tEarExpCardList.Count; i++)
        {
            for (int j = 0; j < tEarExpCardList[i].Count; j++)
            {
                if (tCount < tMaxSelectCount)
                {
                    BankItem tBankItem = tEarExpCardList[i];
                    if (tMaxExp > DataManager.Instance.ItemData[tBankItem.ID].IntParam)
                    {
                        tMaxExp -= DataManager.Instance.ItemData[tBankItem.ID].IntParam;
                        tCount++;
                        tIntCardList.Add(tEarExpCardList[i].ID);
                    }
                }
            }
        }
        // Reuses the select panel's TempData hand-off, so InitHolderInfo fills the holders the
        // same way as a manual pick.
        TempData.GlobalDatas.AddData("CardBagSelect_slotVec", tIntCardList);
        InitHolderInfo();
        InitCostMoney();
    }

    void UpgradeDelegate(GameObject gObj)
    {
        SureUpgrade(PopupEndResult.OK);
    }

    /// <summary>
    /// Stops with a popup when no holder is filled. If the level check opens a confirmation, this
    /// method returns and UpgradePop sends the request instead.
    /// </summary>
    void SureUpgrade(PopupEndResult res)
    {
        if (res == PopupEndResult.OK)
        {
            Dictionary<int, int> tEarCardList = new Dictionary<int, int>();
            CalCulateEatCard(tEarCardList);

            if (tEarCardList.Count == 0)
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tSelectExpCardMoreOne"), null);
                return;
            }

            vectorInt tIntPack = new vectorInt();

            if (UpgradeMaxLevel())
            {
                return;
            }

            VectorItemSlotCount tVCard = new VectorItemSlotCount();
            foreach (KeyValuePair<int, int> pair in tEarCardList)
            {
                SItemSlotCount tItem = new SItemSlotCount();
                tItem.slot = pair.Key;
                tItem.count = pair.Value;
                tVCard.Add(tItem);
            }
            PanelManagerCtrl.ShowWait();
            // The card's BagID and bagSlot are narrowed to byte and uint for the request.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.LevelUpCard((byte)m_CardInfo.BagID, (uint)m_CardInfo.bagSlot, tVCard));
        }
    }

    /// <summary>
    /// Predicts the level reached, where ExpData[level] is the experience needed to leave that
    /// level. With level 5, EXP 20, ExpData[5]=100, ExpData[6]=150, ExpData[7]=200 and a gain of
    /// 300: 300-80=220 reaches 6, 220-150=70 reaches 7, and 70-200 is below 0, so it stops at 7. It
    /// returns true and asks for confirmation when that level is above the player's.
    /// </summary>
    bool UpgradeMaxLevel()
    {
        int tLevel = m_CardInfo.Level;
        int totalExp = m_CardExpInfo.ClientAddTotalExp;

        int tNeedExp = DataManager.Instance.ExpData[tLevel];
        int expRemain = totalExp - (tNeedExp - m_CardInfo.EXP);
        if (expRemain >= 0)
        {
            tLevel += 1;
        }

        while (expRemain > 0)
        {
            tNeedExp = DataManager.Instance.ExpData[tLevel];
            expRemain -= tNeedExp;
            if (expRemain > 0)
            {
                tLevel += 1;
            }
        }

        if (tLevel > PlayerInfomation.Instance.Level)
        {
            PanelManagerCtrl.ShowConfirm(StringLoc.Loc("eItemError_Card_Maxlevel01"), UpgradePop);
            return true;
        }
        return false;
    }

    /// <summary>
    /// On the confirmation path, sends the same request without checking again for empty holders.
    /// </summary>
    void UpgradePop(PopupEndResult _Result)
    {
        if (_Result == PopupEndResult.OK)
        {
            Dictionary<int, int> tEarCardList = new Dictionary<int, int>();
            CalCulateEatCard(tEarCardList);

            VectorItemSlotCount tVCard = new VectorItemSlotCount();
            foreach (KeyValuePair<int, int> pair in tEarCardList)
            {
                SItemSlotCount tItem = new SItemSlotCount();
                tItem.slot = pair.Key;
                tItem.count = pair.Value;
                tVCard.Add(tItem);
            }
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.LevelUpCard((byte)m_CardInfo.BagID, (uint)m_CardInfo.bagSlot, tVCard));
        }
    }

    #region Calculate Card
    /// <summary>
    /// Gives the room left for experience: cumulative ExpData for levels 1 through the player's
    /// level, minus the card's cumulative experience (levels below its own plus its current EXP).
    /// At player level 3 with ExpData 100, 200, 300 the total is 600; a level 2 card with EXP 50
    /// has 150, leaving 450.
    /// </summary>
    int CalMaxExp()
    {
        int tCardLV = m_CardInfo.Level;
        int tCardLevelTotalExp = 0;
        for (int i = 1; i < tCardLV; i++)
        {
            tCardLevelTotalExp += DataManager.Instance.ExpData[i];
        }
        tCardLevelTotalExp += m_CardInfo.EXP;

        int playerLv = PlayerInfomation.Instance.Level;
        int tPlayerLevelTotalExp = 0;
        for (int i = 1; i <= playerLv; i++)
        {
            tPlayerLevelTotalExp += DataManager.Instance.ExpData[i];
        }

        return tPlayerLevelTotalExp - tCardLevelTotalExp;
    }

    /// <summary>
    /// Maps each filled holder's item ID to a bag slot through BankBagData.Get and counts holders
    /// per slot, so two holders with the same item give one entry with count 2.
    /// </summary>
    void CalCulateEatCard(Dictionary<int, int> tEarCardList)
    {
        foreach (BagShowItem tBagShowItem in m_CardHolderList)
        {
            if (!tBagShowItem.IsEmpty)
            {
                int tBagSlot = PlayerInfomation.Instance.BankBagData.Get(tBagShowItem.ItemID);
                if (tEarCardList.ContainsKey(tBagSlot))
                {
                    tEarCardList[tBagSlot] += 1;
                }
                else
                {
                    tEarCardList[tBagSlot] = 1;
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// The success reply carries the total experience gained, which the animation passes on to the
    /// experience bar.
    /// </summary>
    void onLevelUpCardOK(int totalExp)
    {
        StartCoroutine(AnimationCoroutine(totalExp));
    }

    void OnNoEnoughCoin()
    {
        PlayerInfoDataTool.OnNoEnoughCoin();
    }

    /// <summary>
    /// Timing: the speed rises by 1.2 every 0.1 s until it reaches MaxSpeed, then 0.5 s passes per
    /// filled holder and 0.5 s before cleanup, with about 0.5 s more on a level-up.
    /// </summary>
    IEnumerator AnimationCoroutine(int totalExp)
    {
        // The camera stays locked for the whole animation and is unlocked at its end, or when the
        // panel is destroyed first.
        CameraTool.Lock(true);
        m_CameraLocked = true;
        // Waits one frame after locking before refreshing the item counts.
        yield return null;
        //根据经验值刷新界面
        InitCardExpNum();

        float FlgTime = 0.5f;
        AudioSource tAudioSource = UISoundManager.instance.Play("AutoUpgrade_Roll");
        while (InitSpeed < MaxSpeed)
        {
            InitSpeed += 1.2f;
            yield return new WaitForSeconds(0.1f);
        }
        // Filled holders are counted before any is emptied, so the bar's duration of 0.5 s per
        // card matches the fly-out loop below.
        int SelectCardNum = 0;
        for (int i = 0; i < m_CardHolderList.Count; i++)
        {
            if (!m_CardHolderList[i].IsEmpty) { SelectCardNum++; }
        }
        //卡牌离开时间为0.5秒
        int tCardSlot = m_CardInfo.bagSlot;

        // OldC keeps the copy from before the upgrade for the level comparison and the result
        // dialog.
        CardInfo OldC = m_CardInfo;

        // Reloads the card from the player's card data by slot, so the rest of the coroutine uses
        // the upgraded values.
        m_CardInfo = PlayerInfomation.Instance.CardData[tCardSlot];
        m_CardExpInfo.PlayAnimation(m_CardInfo, FlgTime * SelectCardNum, totalExp);

        for (int i = 0; i < m_CardHolderList.Count; i++)
        {
            if (!m_CardHolderList[i].IsEmpty)
            {
                //选取随机的特效为飞起特效
                GameObject tFvx = (GameObject)GameObject.Instantiate(m_Effect[(int)(Random.value * m_Effect.Count)]);
                tFvx.transform.parent = m_CardHolderList[i].transform;
                tFvx.transform.localScale = Vector3.one;
                tFvx.transform.position = m_CardHolderList[i].transform.position;
                tFvx.transform.localPosition = Vector3.forward * -10;
                // MoveTo starts from the world position reached after the local offset above.
                MoveTo(tFvx, tFvx.transform.position, m_SelectHolder.gameObject.transform.position, i);

                m_CardHolderList[i].MakeEmpty();

                yield return new WaitForSeconds(FlgTime);

                // Each arrival spawns a randomly chosen center effect under m_Holder, in front of
                // it on z.
                int tRandom = (int)(Random.value * m_CenterVFXList.Count);
                GameObject tCenterFvx = (GameObject)GameObject.Instantiate(m_CenterVFXList[tRandom]);
                tCenterFvx.transform.parent = m_Holder;
                tCenterFvx.transform.localScale = Vector3.one;
                tCenterFvx.transform.localPosition = Vector3.zero;
                tCenterFvx.transform.localPosition = Vector3.forward * -10;
            }
        }
        yield return new WaitForSeconds(0.3f);

        // Destroys the AudioSource returned when the roll sound was played.
        if (tAudioSource != null)
        {
            Destroy(tAudioSource);
        }

        yield return new WaitForSeconds(0.2f);
        InitSpeed = 1;
        ClearCardList();

        // The level-up effects, tween and dialog run only when the reloaded card's level differs
        // from OldC's.
        if (m_CardInfo.Level != OldC.Level)
        {
            UISoundManager.instance.Play("AutoUpgrade_End");
            m_PlayVFXItem02.StartVfxDestroy(0.6f);
            NGUITools.SetActive(m_LevelupSuccess, true);
            TweenPosition.Begin(m_LevelupSuccess, 0.3f, m_LevelupSuccessEnd.localPosition);
            yield return new WaitForSeconds(0.3f);
            m_PlayVFXItem01.StartVfx();
            yield return new WaitForSeconds(0.2f);
            NGUITools.SetActive(m_LevelupSuccess, false);
            m_LevelupSuccess.transform.localPosition = m_LevelupSuccessStart.localPosition;
            PanelManagerCtrl.ShowDialog("CardUpgradeLevelUpResult_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_CardUpgradeLevelUpResult>("CardUpgradeLevelUpResult_Dlg").Set(m_CardInfo, OldC);
            // Reloads the card into the main holder after the dialog has been shown.
            UpdateCard();
        }
        CameraTool.Lock(false);
        m_CameraLocked = false;
    }

    void ClearCardList()
    {
        for (int i = 0, imax = m_CardHolderList.Count; i < imax; i++)
        {
            m_CardHolderList[i].MakeEmpty();
        }
    }

    void UpdateCard()
    {
        // The main holder is emptied first, so a null card leaves it empty.
        m_SelectHolder.MakeEmpty();
        if (m_CardInfo == null) { return; }
        int tBagSlot = m_CardInfo.bagSlot;
        m_CardInfo = PlayerInfomation.Instance.CardData[tBagSlot];
        m_SelectHolder.Set(m_CardInfo);
    }

    void MoveTo(GameObject gObj, Vector3 tStart, Vector3 tEnd, int iIndex)
    {
        // The effect moves through the start, the waypoint m_TranList[iIndex], and the end over
        // 0.5 s, so m_TranList needs an entry for every holder index that can be filled.
        Vector3[] path = new Vector3[3];
        path[0] = tStart;
        path[1] = m_TranList[iIndex].position;
        path[2] = tEnd;
        WhenChildlessDestroySelf tDestoySelf = gObj.AddComponent<WhenChildlessDestroySelf>();
        iTween.MoveTo(gObj, iTween.Hash("path", path, "time", 0.5f, "easetype", iTween.EaseType.linear));
        UISoundManager.instance.Play("AutoUpgrade_Spirit");
    }

    void OnHit()
    {
    }

    void ExchangeDelegate(GameObject obj)
    {
        string tContent = StringLoc.Loc("tExchangeExpCardConfirm");
        // Asks for confirmation, then ExchangeCard sends the exchange request behind a wait
        // indicator.
        PanelManagerCtrl.ShowConfirm(tContent, ExchangeCard);
    }

    void ExchangeCard(PopupEndResult Result)
    {
        if (Result == PopupEndResult.OK)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ExchangeExpCardReq());
        }
    }
    #endregion
}
