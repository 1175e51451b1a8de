/*
 * Shows one of the player's cards on a home screen: its picture, equipment, power, base stats,
 * rating and element, with buttons to enlarge the picture, open details, check combinations and
 * step to the neighbouring card. Nothing is filled in until Set is called with a card. Set loads
 * the large icon, runs the Init* refreshes and then SetDir, which picks the left and right buttons
 * from the card's place in the sorted list returned by CardTool.GetDemons. MenuObject events added
 * in Start re-read or redraw the shown card and are removed in OnDestroy. m_HideObjFlag records
 * whether the normal layout (true) or the enlarged picture (false) is showing, and that decides
 * what the back action does.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_HomeCardInfo : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private CardBaseInfo m_CardBaseInfo;

    [SerializeField]
    private CardInfoHomeBottom m_CardInfoHomeBottom;

    [SerializeField]
    private XUIButton m_DetailedInfoBtn;

    [SerializeField]
    private CardEquipmentItem m_CadEquipmentItem;

    [SerializeField]
    private NumItem m_PowerItem;

    /// <summary>
    /// Objects that ShowBigCardIcon switches off while the picture is enlarged and back on when it
    /// returns to normal size.
    /// </summary>
    [SerializeField]
    private GameObject[] m_HideObj;

    [SerializeField]
    private XUIButton m_ShowBigBtn;

    [SerializeField]
    private XUIButton m_DetailBtn;

    [SerializeField]
    private GameObject m_IconObj;

    /// <summary>
    /// Target transforms for the icon tween: m_BigTransform for the enlarged picture,
    /// m_NorTransform for the normal layout.
    /// </summary>
    [SerializeField]
    private Transform m_BigTransform;

    [SerializeField]
    private Transform m_NorTransform;

    [SerializeField]
    private XUIButton m_LeftBtn;

    [SerializeField]
    private XUIButton m_RightBtn;

     [SerializeField]
    private SwitchPanelItem m_SwitchPanelItem;

    [SerializeField]
    private NGUISprite m_Rating;

    [SerializeField]
    private NGUISprite m_ElementType;

    [SerializeField]
    private NGUILabel m_ElementTypeText;

    [SerializeField]
    private XUIButton m_SutbelBtn;

    /// <summary>
    /// Card currently shown. It stays null until Set is called, and the event handlers read its
    /// bagSlot or ID, so Set must run before those events arrive.
    /// </summary>
    private CardInfo  m_CardInfo;

    public string BackPanel = string.Empty;
    
	/// <summary>
	/// True while the normal layout is showing and false while the picture is enlarged; it starts
	/// in the normal layout.
	/// </summary>
	private bool m_HideObjFlag = true;

	// Use this for initialization
	void Start ()
    {
        // Registers the back handler so back input either shrinks the enlarged picture or leaves
        // the panel; OnDestroy unregisters it.
        InputManager.Instance.Register(IBackDelegate);

        // Hides the shared bottom bar while this panel is open; IBackDelegate shows it again when
        // leaving to the team panel.
        Panel_Top.Instance.ShowBottom(false);

        // Each handler added here is removed in OnDestroy. Auto-equip and unequip results only
        // need the power number redrawn.
        MenuObject.Instance.onNotifyItemUpdate += OnNotifyItemUpdate;
        MenuObject.Instance.onRequestAutoEquipResult += InitCardPower;
        MenuObject.Instance.onUninstallEquipOk += InitCardPower;
        MenuObject.Instance.onCardEvolveOK += OnCardEvolveOK;
        MenuObject.Instance.onInitPosition += onInitPosition;
        MenuObject.Instance.onLevelupEquipResult += onLevelupEquipResult;

        // Init only wires the buttons; card data arrives later through Set.
        Init();
	}

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(IBackDelegate);

        MenuObject.Instance.onNotifyItemUpdate -= OnNotifyItemUpdate;
        MenuObject.Instance.onRequestAutoEquipResult -= InitCardPower;
        MenuObject.Instance.onUninstallEquipOk -= InitCardPower;
        MenuObject.Instance.onCardEvolveOK -= OnCardEvolveOK;
        MenuObject.Instance.onInitPosition -= onInitPosition;
        MenuObject.Instance.onLevelupEquipResult -= onLevelupEquipResult;

        // Restores the top bar, which ShowBigCardIcon(false) may have left hidden.
        Panel_Top.Instance.ShowTop(true);
    }

    void Init()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_DetailedInfoBtn.AddClickDelegate(BigCardShowDelegate);
        m_ShowBigBtn.AddClickDelegate(BigCardShowDelegate2);
        m_DetailBtn.AddClickDelegate(DetailDelegate);
        m_LeftBtn.AddClickDelegate(LeftDelegate);
        m_RightBtn.AddClickDelegate(RightDelegate);
        m_SutbelBtn.AddClickDelegate(SutbelDelegate);
    }


    void InitInfo()
    {
        
        InitEquipment();
        InitCardPower();
        InitCardInfoHomeBottom();
        InitBaseInfo();
        InitRating();
        InitElementType();
    }

    void InitRating()
    {
        if (m_Rating == null)
            return;
        // Rating is looked up in the sub-data table by the card's ID. Values 0 to 5 each pick a
        // sprite; any other value leaves the previous sprite in place. MakePixelPerfect resizes
        // the sprite to match its new image.
        CardSubData cardSubData = DataManager.Instance.CardSubData[m_CardInfo.ID];
        var rank = cardSubData.Rating;

        switch (rank)
        {
            case 0:
                m_Rating.spriteName = "sss";
                m_Rating.MakePixelPerfect();
                break;
            case 1:
                m_Rating.spriteName = "ss";
                m_Rating.MakePixelPerfect();
                break;
            case 2:
                m_Rating.spriteName = "s";
                m_Rating.MakePixelPerfect();
                break;
            case 3:
                m_Rating.spriteName = "A";
                m_Rating.MakePixelPerfect();
                break;
            case 4:
                m_Rating.spriteName = "B";
                m_Rating.MakePixelPerfect();
                break;
            case 5:
                m_Rating.spriteName = "C";
                m_Rating.MakePixelPerfect();
                break;
            default:
                break;
        }
    }

    void InitElementType()
    {
        if (m_ElementType == null)
            return;
        // Element 0 and 1 each set both the icon and a localized caption; other values leave both
        // unchanged. m_ElementTypeText has no null check, so it must be assigned whenever
        // m_ElementType is.
        var eleType = m_CardInfo.Data.Element;
        switch (eleType)
        {
            case 0:
                m_ElementType.spriteName = "Physics";
                m_ElementType.MakePixelPerfect();
                m_ElementTypeText.text = string.Format(StringLoc.Loc("UI_PhysicsAttack"));
                break;
            case 1:
                m_ElementType.spriteName = "Magic";
                m_ElementType.MakePixelPerfect();
                m_ElementTypeText.text = string.Format(StringLoc.Loc("UI_MagicAttack"));
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// 显示卡牌基础属性
    /// </summary>
    void InitCardInfoHomeBottom()
    {
        m_CardInfoHomeBottom.Set(m_CardInfo);
    }

    void InitBaseInfo()
    {
        m_CardBaseInfo.Set(m_CardInfo);
    }
    
    void InitEquipment()
    {
        if (m_CadEquipmentItem != null)
        {
            m_CadEquipmentItem.Set(m_CardInfo);
        }
    }

    void InitCardTexture()
    {
        // The large card art is drawn into the NGUITexture on the details button's own object, so
        // that button also serves as the picture.
        NGUITexture obj = m_DetailedInfoBtn.GetComponent<NGUITexture>();
        PlayerInfoDataTool.LoadBigCardIcon(m_CardInfo, obj);
    }

    void InitDirState(bool _falg)
    {
        // Steps to the previous card (_falg false) or the next one (_falg true) in the same sorted
        // list SetDir uses, finding the current card by bagSlot. The index is clamped to the list,
        // so at an end the same card is set again. For example, with 4 cards and the current one
        // at index 3, stepping right gives 4, which is clamped to 3. If the card is not found,
        // index stays -1 and both directions end at 0.
        if (m_CardInfo == null)
        {
            // With no card shown, both arrows are hidden.
            InitDirBtn(-1);
            return;
        }
        List<CardInfo> DemonsInfo = CardTool.GetDemons();
        DemonsInfo.Sort(CardTool.CardSort);
        int index = -1;
        for (int i = 0; i < DemonsInfo.Count; i++)
        {
            if (DemonsInfo[i].bagSlot == m_CardInfo.bagSlot)
            {
                index = i;
                break;
            }
        }
        int upId = _falg ? 1 : -1;
        index += upId;
        if (index < 0)
        {
            index = 0;
        }
        else if (index >= DemonsInfo.Count)
        {
            index = DemonsInfo.Count - 1;
        }
        Set(DemonsInfo[index]);
    }

    void InitDirBtn(int _State)
    {
        // State -1 hides both arrows, 0 shows only the right one (first card), 1 shows both, and 2
        // shows only the left one (last card). Other values leave the arrows as they are.
        if (_State == -1)
        {
            m_LeftBtn.gameObject.SetActive(false);
            m_RightBtn.gameObject.SetActive(false);
        }
        else if (_State == 0)
        {
            m_LeftBtn.gameObject.SetActive(false);
            m_RightBtn.gameObject.SetActive(true);
        }
        else if (_State == 1)
        {
            m_LeftBtn.gameObject.SetActive(true);
            m_RightBtn.gameObject.SetActive(true);
        }
        else if (_State == 2)
        {
            m_LeftBtn.gameObject.SetActive(true);
            m_RightBtn.gameObject.SetActive(false);
        }
    }

    void OnNotifyItemUpdate(int oBagSlot)
    {
        // Acts only when the update concerns the shown card's bag slot and that slot still exists
        // in player data. It then swaps in the fresh CardInfo and redraws just the equipment.
        if (m_CardInfo.bagSlot == oBagSlot)
        {
            if (PlayerInfomation.Instance.CardData.ContainsKey(oBagSlot))
            {
                m_CardInfo = PlayerInfomation.Instance.CardData[oBagSlot];
                m_CadEquipmentItem.UpdateCardEquipment(m_CardInfo);
            }
        }
    }

    void InitCardPower()
    {
        m_PowerItem.Set(m_CardInfo.Power);
    }

    
    void OnCardEvolveOK()
    {
        // Re-reads the card by bag slot after it evolves and redraws equipment, power, bottom and
        // base info. Rating, element, art and arrows are left as they are.
        m_CardInfo = PlayerInfomation.Instance.CardData[m_CardInfo.bagSlot];
        InitEquipment();
        InitCardPower();
        InitCardInfoHomeBottom();
        InitBaseInfo();
    }

    void onInitPosition()
    {
        // Brings the panel back on screen when MenuObject asks for positions to be reset.
        ShowPanel(true);
    }

    void onLevelupEquipResult(byte srcbagID, uint srcslot, int equipslot)
    {
        // Only the power total is redrawn after an equipment level-up.
        InitCardPower();
    }

    #region UI呼叫事件

    void SutbelDelegate(GameObject gObj)
    {
        List<int> cardIDList = new List<int>();
        cardIDList.Add(m_CardInfo.ID);
        // Sends this single card ID to CheckStumbles. An empty result shows a localized popup and
        // stops; otherwise SutmbelCom_Dlg opens and receives the same one-ID list.
        Dictionary<int, int> r_Dict = PlayerInfoDataTool.CheckStumbles(cardIDList, false, 1);
        if (r_Dict.Count == 0)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("NoHaveConjoinpossibilities"));
            return;
        }
        PanelManagerCtrl.ShowDialog("SutmbelCom_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SutbelCom>("SutmbelCom_Dlg").Set(cardIDList);
    }

    void BackDelegate(GameObject gObj)
    {
        IBackDelegate();
    }

    void BigCardShowDelegate(GameObject gObj)
    {
        // Wired to m_DetailedInfoBtn, the card art: passing true returns to the normal layout.
        ShowBigCardIcon(true);
        m_HideObjFlag = true;
    }

    void BigCardShowDelegate2(GameObject gObj)
    {
        // Wired to m_ShowBigBtn: passing false enlarges the picture.
        ShowBigCardIcon(false);
        m_HideObjFlag = false;
    }

    void DetailDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("CardSDetailedInfo_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_CardDetailedInfo>("CardSDetailedInfo_Dlg").Set(m_CardInfo);
    }

    void LeftDelegate(GameObject gObj)
    {
        // m_SwitchPanelItem.Set runs first, then the previous card in the sorted list is shown.
        m_SwitchPanelItem.Set();
        InitDirState(false);
    }

    void RightDelegate(GameObject _Obj)
    {
        m_SwitchPanelItem.Set();
        InitDirState(true);
    }
    #endregion

    #region 业务逻辑方法

    void ShowBigCardIcon(bool _Flag)
    {
        // True restores the hidden objects and the top bar and tweens the icon to m_NorTransform.
        // False hides them and tweens the icon to m_BigTransform. Each tween starts from the
        // icon's current transform and lasts 0.3 seconds.
        m_HideObjFlag = _Flag;
        for (int i = 0, max = m_HideObj.Length; i < max; i++)
        {
            m_HideObj[i].SetActive(_Flag);
        }

        Panel_Top.Instance.ShowTop(_Flag);

        TweenTransform tween = m_IconObj.GetComponent<TweenTransform>();
        if (!_Flag)
        {
            TweenTransform.Begin(m_IconObj, 0.3f, m_IconObj.transform, m_BigTransform);
        }
        else
        {
            TweenTransform.Begin(m_IconObj, 0.3f, m_IconObj.transform, m_NorTransform);
        }
    }

    void IBackDelegate()
    {
        // While the picture is enlarged, back only restores the normal layout. A second back
        // brings in CardAllTeam_Panel and shows the bottom bar that was hidden in Start.
        if (!m_HideObjFlag)
        {
            ShowBigCardIcon(!m_HideObjFlag);
            return;
        } 

        PanelManagerCtrl.BringIn("CardAllTeam_Panel");

        Panel_Top.Instance.ShowBottom(true);
    }

    #endregion

    #region 方法

    public void Set(CardInfo pCardInfo)
    {
        // Entry point for showing a card, called from outside and by InitDirState. The card must
        // be stored first because every later step reads m_CardInfo.
        m_CardInfo = pCardInfo;
        InitCardTexture();
        InitInfo();
        SetDir();
    }

    public void OnCardEvolve()
    {
        // Passes the evolve notice to the bottom stats widget only; the data refresh happens in
        // OnCardEvolveOK.
        m_CardInfoHomeBottom.OnAdvanced();
    }
    
    void SetDir()
    {
        // Finds the shown card's index by bagSlot. Index 0 gives state 0, the last index gives
        // state 2, and any other index gives state 1. With a single card, index 0 is checked
        // first, so only the right arrow shows.
        List<CardInfo> DemonsInfo = CardTool.GetDemons();
        DemonsInfo.Sort(CardTool.CardSort);
        int index = -1;
        int index2 = DemonsInfo.Count;
        for (int i = 0; i < DemonsInfo.Count; i++)
        {
            if (DemonsInfo[i].bagSlot == m_CardInfo.bagSlot)
            {
                index = i;
                break;
            }
        }

        if (index == 0)
        {
            InitDirBtn(0);
        }
        else if (index == index2 - 1)
        {
            InitDirBtn(2);
        }
        else
        {
            InitDirBtn(1);
        }
    }

    public void ShowPanel(bool flag)
    {
        // Hides the panel by moving it 6000 units down instead of deactivating it, so its scripts
        // and event handlers stay live.
        if (flag)
        {
            transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            transform.localPosition = new Vector3(0, -6000, 0);
        }
    }

    #endregion
}
