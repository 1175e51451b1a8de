/*
 * Runs a card-pack summon panel with one-pull, ten-pull and free-pull buttons. Set copies the
 * three shop entries into reusable buy requests, fills the title, VIP hint and icon, then sets the
 * prices and the free button from whether the free cooldown end time has passed. UpdateShopInfo
 * refreshes the same parts but keeps the existing end time. Update redraws the countdown and the
 * slider every frame from EndFreeTime and TotalTime. Server events arrive through
 * onUpdateFreeShopCardBagBegin and the MenuObject left-time event, which is passed on to a
 * ShopDrawFreeCard on the same object; that component may call SetBtnInfo back to turn off the
 * free pull.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour {

    [SerializeField]
    private NGUILabel m_Title;

    [SerializeField]
    private NGUILabel m_OutOnePrice;

    [SerializeField]
    private NGUITexture m_Icon;

    [SerializeField]
    private GameObject m_DetaiObj1;
    [SerializeField]
    private GameObject m_DetaiObj2;
    [SerializeField]
    private XUIButton m_DetailBtn;
	[SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private XUIButton m_OnelBtn;
    [SerializeField]
    private XUIButton m_TenBtn;
    [SerializeField]
    private XUIButton m_FreeBtn;

    [SerializeField]
    private NGUIPanel m_DragPanle;

    [SerializeField]
    private NGUILabel m_OnePriceLabel;
    [SerializeField]
    private NGUILabel m_TenPriceLabel;
    [SerializeField]
    private NGUILabel m_FreeLeftTime;
    [SerializeField]
    private NGUISlider m_FreeSlider;

    [SerializeField]
    private GameObject m_Vfx01;
    [SerializeField]
    private GameObject m_Vfx02;

    [SerializeField]
    private NGUILabel m_Vip;

    public int ShopBaseID;

    public SShopItemInfo m_OneShopItemInfo { get; private set; }
    public SShopItemInfo m_TenShopItemInfo { get; private set; }
    public SShopItemInfo m_FreeShopItemInfo { get; private set; }

    /// <summary>
    /// Cooldown length copied from the free entry; it is the divisor for the slider fraction.
    /// </summary>
    private int TotalTime;
    private int CurrentTime;

    /// <summary>
    /// Time at which the free pull becomes available, the last free draw plus the cooldown;
    /// SetBtnInfo sets it to 0.
    /// </summary>
    private int EndFreeTime;

    /// <summary>
    /// Request objects reused for every send; count is 1 even for the ten-pull, so the item ID is
    /// what tells the requests apart.
    /// </summary>
    private SBuyItemInfo m_OneInfo = new SBuyItemInfo();
    private SBuyItemInfo m_TenInfo = new SBuyItemInfo();
    private SBuyItemInfo m_FreeInfo = new SBuyItemInfo();

	void Start () {
        // Subscribed here and removed in OnDestroy, so the shared MenuObject event does not keep
        // calling a destroyed panel.
        MenuObject.Instance.onUpdateLeftTimeMap += onUpdateLeftTimeMap;
        Init();
	}

    void OnDestroy()
    {
        MenuObject.Instance.onUpdateLeftTimeMap -= onUpdateLeftTimeMap;
    }
	
	// Update is called once per frame
	void Update () {
        SetFreeLeftTime();
	}

    private void onUpdateLeftTimeMap()
    {
        ShopDrawFreeCard _ShopDrawFreeCard = gameObject.GetComponent<ShopDrawFreeCard>();
        if (null != _ShopDrawFreeCard)
        {
            _ShopDrawFreeCard.onUpdateLeftTimeMap();
        }
    }

    private void InitVipLabel()
    {
        if(null != m_Vip)
        {
            // Looks one VIP level ahead and shows how much GoldShortTime that level adds over the
            // current one, e.g. 3000 now and 3600 next gives 600. Without a row for the next level
            // the label is hidden.
            int _VipLevel = PlayerInfomation.Instance.VIPLevel + 1;
            if (DataManager.Instance.VIPnewVIPData.ContainsKey(_VipLevel))
            {
                int _Time = DataManager.Instance.VIPnewVIPData[_VipLevel].GoldShortTime - DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].GoldShortTime;
                m_Vip.text = string.Format(StringLoc.Loc("tVipReduceTime"), _Time, _VipLevel);
            }
            else
            {
                NGUITools.SetActive(m_Vip.gameObject, false);
            }
        }
    }

    private void Init()
    {
		m_DetailBtn.AddClickDelegate(DetailDelegate);
		m_OnelBtn.AddClickDelegate(OneSummonDelegate);
		m_TenBtn.AddClickDelegate(TenSummonDelegate);
		m_FreeBtn.AddClickDelegate(FreeSummonDelegate);
		m_BackBtn.AddClickDelegate(BackBtnDelegate);
        NGUITools.SetActive(m_DetaiObj2, false);
        NGUITools.SetActive(m_DetaiObj1, true);
    }

    private void DetailDelegate(GameObject gObj)
    {
        // Springs the scroll panel up to y 820 and swaps in the second detail object;
        // BackBtnDelegate springs back to y 0 and swaps again.
        SpringPanel.Begin(m_DragPanle.gameObject, new Vector3(0,820,-5), 15);
        NGUITools.SetActive(m_DetaiObj2, true);
        NGUITools.SetActive(m_DetaiObj1, false);
    }

    private void BackBtnDelegate(GameObject gObj)
    {
        SpringPanel.Begin(m_DragPanle.gameObject, new Vector3(0, 0, -5), 15);
        NGUITools.SetActive(m_DetaiObj2, false);
        NGUITools.SetActive(m_DetaiObj1, true);
    }

    private void OneSummonDelegate(GameObject gObj)
    {
        // The wait indicator appears before the request is sent.
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBag(m_OneInfo, 0));

        var param = new System.Collections.Generic.Dictionary<string, string>();
        param.Add("type", "mall");
        param.Add("id", m_OneInfo.itemID.ToString());
        param.Add("moneytype", m_OneShopItemInfo.moneyType.ToString());
        param.Add("price", m_OneShopItemInfo.price.ToString());
    }

    private void TenSummonDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBag(m_TenInfo, 0));

        var param = new System.Collections.Generic.Dictionary<string, string>();
        param.Add("type", "mall");
        param.Add("id", m_TenInfo.itemID.ToString());
        param.Add("moneytype", m_TenShopItemInfo.moneyType.ToString());
        param.Add("price", m_TenShopItemInfo.price.ToString());
    }

    private void FreeSummonDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        // The free pull sends its own request type with the free entry's data.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBagForFree(m_FreeInfo));
    }

    private void InitIcon()
    {
        // Returns without loading when there is no one-pull entry or the item table has no row for
        // its ID.
        if (null == m_OneShopItemInfo || !DataManager.Instance.ItemData.ContainsKey(m_OneShopItemInfo.ID))
        {
            return;
        }
        ResourceManager.LoadTexture(m_Icon, DataManager.Instance.ItemData[m_OneShopItemInfo.ID].BundleName, true);
    }

    private void InitTitle()
    {
        if(null == m_Title)
        {
            return;
        }
        // The title key uses the last two decimal digits of the one-pull ID, e.g. 10203 gives 3
        // and the key "tShopTitle3".
        int _ID = m_OneInfo.itemID % 100;
        string keyID = "tShopTitle" + _ID;
        m_Title.text = StringLoc.Loc(keyID);
    }

    private void SetFreeLeftTime()
    {
        if (null != m_FreeLeftTime)
        {
            m_FreeLeftTime.text = PlayerInfoDataTool.LeftTime03_Hour(EndFreeTime);
            if (null != m_FreeSlider)
            {
                // Fraction of the cooldown still left, e.g. 1800 seconds left of a 3600-second
                // cooldown gives 0.5.
                float _Percent = (float)SyncTime.GetLeftTime(EndFreeTime).TotalSeconds / TotalTime;
                m_FreeSlider.sliderValue = _Percent;
            }
		}
    }

    private void InitShopPrice(bool flag)
    {
        if (null != m_OutOnePrice)
        {
            // The headline price reads free when either pull costs 0 or when the flag says the
            // free pull is ready, and the first effect is shown with it.
            if (m_OneShopItemInfo.price == 0 || m_TenShopItemInfo.price == 0 || flag)
            {
                m_OutOnePrice.text = StringLoc.Loc("UI_Free");
                NGUITools.SetActive(m_Vfx01, true);
            }
            else
            {
				m_OutOnePrice.text = "" + m_OneShopItemInfo.price + GameEnum.GetMoneyType((int)m_OneShopItemInfo.moneyType);
                NGUITools.SetActive(m_Vfx01, false);
            }
        }

        if (null != m_OnePriceLabel)
        {
            if (m_OneShopItemInfo.price == 0)
            {
                m_OnePriceLabel.text = StringLoc.Loc("UI_Free");
            }
            else
            {
				m_OnePriceLabel.text = "" + m_OneShopItemInfo.price + GameEnum.GetMoneyType((int)m_OneShopItemInfo.moneyType);
            }
        }

        if (null != m_TenPriceLabel)
        {
            if (m_TenShopItemInfo.price == 0)
            {
                m_TenPriceLabel.text =StringLoc.Loc("UI_Free");
            }
            else
            {
				m_TenPriceLabel.text = "" + m_TenShopItemInfo.price + GameEnum.GetMoneyType((int)m_TenShopItemInfo.moneyType);
            }
        }
    }

    private void InitFreeTime(bool flag)
    {
        // With false the end time is 0; with true it is the last draw time plus the cooldown, e.g.
        // 1000 plus 600 gives 1600.
        if (!flag)
        {
            EndFreeTime = 0;
            TotalTime = m_FreeShopItemInfo.totalTime;
        }
        else
        {
            EndFreeTime = m_FreeShopItemInfo.lastRanomCardTime + m_FreeShopItemInfo.totalTime;
            TotalTime = m_FreeShopItemInfo.totalTime;
        }
    }

    private void InitShopItemData(SShopItemInfo OneInfo, SShopItemInfo TenInfo, SShopItemInfo FreeInfo)
    {
        m_OneShopItemInfo = OneInfo;
        // Keeps the entry for price display and fills the matching request; the money type is
        // narrowed to sbyte for the request.
        m_OneInfo.itemID = OneInfo.ID;
        m_OneInfo.currencyType = (sbyte)OneInfo.moneyType;
        m_OneInfo.count = 1;

        m_TenShopItemInfo = TenInfo;
        m_TenInfo.itemID = TenInfo.ID;
        m_TenInfo.currencyType = (sbyte)TenInfo.moneyType;
        m_TenInfo.count = 1;

        m_FreeShopItemInfo = FreeInfo;
        m_FreeInfo.itemID = FreeInfo.ID;
        m_FreeInfo.currencyType = (sbyte)FreeInfo.moneyType;
        m_FreeInfo.count = 1;
    }

    private void InitBtnInfo()
    {
        InitFreeTime(true);
        // The free pull is ready when its end time is at or before the synced system time; the
        // same test drives both the prices and the button.
        InitShopPrice(EndFreeTime <= SyncTime.GetSystemTimeLong());
        InitFreeBtn(EndFreeTime <= SyncTime.GetSystemTimeLong());
    }

    private void InitFreeBtn(bool flag)
    {
        // The second effect follows the button, so it shows only while the free pull can be
        // pressed.
        m_FreeBtn.isEnabled = flag;
        if (m_FreeBtn.isEnabled)
        {
            NGUITools.SetActive(m_Vfx02, true);
        }
        else
        {
            NGUITools.SetActive(m_Vfx02, false);
        }
    }

    public void Set(SShopItemInfo OneInfo, SShopItemInfo TenInfo, SShopItemInfo FreeInfo)
    {
        InitShopItemData(OneInfo, TenInfo, FreeInfo);
        InitTitle();
        InitVipLabel();
        InitIcon();
        InitBtnInfo();
        onUpdateLeftTimeMap();
    }

    /// <summary>
    /// Unlike Set, this skips InitBtnInfo, so EndFreeTime keeps its previous value instead of being
    /// rebuilt from the new free entry.
    /// </summary>
    public void UpdateShopInfo(SShopItemInfo OneInfo, SShopItemInfo TenInfo, SShopItemInfo FreeInfo)
    {
        InitShopItemData(OneInfo, TenInfo, FreeInfo);
        InitTitle();
        InitShopPrice(EndFreeTime <= SyncTime.GetSystemTimeLong());
        InitFreeBtn(EndFreeTime <= SyncTime.GetSystemTimeLong());
        onUpdateLeftTimeMap();
    }

    public bool EqualsID(int pID)
    {
        // Identifies the panel by the one-pull item ID.
        return m_OneInfo.itemID == pID;
    }

    /// <summary>
    /// Shows paid prices, clears the end time and disables the free button; ShopDrawFreeCard calls
    /// this once the free count is at its maximum.
    /// </summary>
    public void SetBtnInfo()
    {
        InitShopPrice(false);
        InitFreeTime(false);
        InitFreeBtn(false);
    }

    public void onUpdateFreeShopCardBagBegin(int cardbagID, int isBegin, int leftTime)
    {
        // Ignores events meant for another card pack.
        if (m_FreeInfo.itemID != cardbagID)
            return;

        // The leftTime value is stored as the last draw time. isBegin 1 forces the free state on
        // and rebuilds the end time; any other value recomputes the ready state from the clock.
        m_FreeShopItemInfo.lastRanomCardTime = leftTime;
        if (isBegin == 1)
        {
            InitShopPrice(true);
            InitFreeTime(true);
            InitFreeBtn(true);
        }
        else
        {
            InitBtnInfo();
        }
        // Refreshes the free-count label last, so a maxed count can still switch the buttons back
        // to paid through SetBtnInfo.
        onUpdateLeftTimeMap();
    }
}
