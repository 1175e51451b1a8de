/*
 * Drives a CardSelectPanel for picking battle cards and exposes its callbacks as this object's own
 * events. Start subscribes to two MenuObject events, wires the class buttons and the physics and
 * magic checkboxes, and loads the panel with sorted cards, up to five of which can be selected.
 * When the panel finishes loading, on_EndInit supplies the cards to preselect and the not-yet
 * section is built. Filter changes refresh that section and the panel, then lay out the table. A
 * split or compose acknowledgment adds the new card and can open a new-card dialog through a
 * coroutine that holds a camera lock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TeamCardSelect_AllItem : MonoBehaviour {
    [SerializeField]
    XUIButton[] m_BtnList = null;
    [SerializeField]
    NGUICheckbox m_PhysicsBtn = null;
    [SerializeField]
    NGUICheckbox m_MagicBtn = null;
    [SerializeField]
    CardSelectPanel m_CardSelectPanel = null;
    [SerializeField]
    NGUITable m_Table = null;

    [SerializeField]
    List<GameObject> m_NotYeDemonsObjList = null; 
    [SerializeField]
    NotYetDemonsItem m_NotYetDemonsItem = null;

    /// <summary>
    /// The panel consults this only when a card is being deselected, and uses its return value.
    /// </summary>
    public delegate bool On_PreSelectCard(CardInfo tInfo);
    public event On_PreSelectCard on_PreSelectCard;

    public delegate void On_SelectCard(bool IsSelect, CardInfo tInfo);
    public event On_SelectCard on_SelectCard;

    public delegate void On_SelectChange(List<DeckItem_Select> tList);
    public event On_SelectChange on_SelectChange;

    /// <summary>
    /// A subscriber returns the cards to preselect once the panel has loaded; with no subscriber,
    /// an empty list is used.
    /// </summary>
    public delegate List<CardInfo> On_EndInit();
    public event On_EndInit on_EndInit;

    void Start()
    {
        // These subscriptions are removed in OnDestroy. Removal works with fresh delegate
        // instances because delegate equality compares the target and method.
        MenuObject.Instance.onsplitComposeCardAck += new MenuObject.on_splitComposeCardAck(onsplitComposeCardAck);
        MenuObject.Instance.onReviveIslandCardResult += new MenuObject.on_ReviveIslandCardResult(onReviveIslandCardResult);

        Init();
    }

    /// <summary>
    /// Set while the NewCard coroutine holds the camera lock, for example during its one second
    /// wait, so that OnDestroy can release the lock if the object goes away mid-coroutine.
    /// </summary>
    private bool m_CameraLocked;

    void OnDestroy()
    {
        MenuObject.Instance.onsplitComposeCardAck -= new MenuObject.on_splitComposeCardAck(onsplitComposeCardAck);
        MenuObject.Instance.onReviveIslandCardResult -= new MenuObject.on_ReviveIslandCardResult(onReviveIslandCardResult);
        if (m_CameraLocked)
            CameraTool.Lock(false);
    }
    void Init()
    {
        // m_BtnList is indexed by DESTINYCLASS values, so its order in the inspector must match
        // the enum.
        m_BtnList[(int)GameEnum.DESTINYCLASS.DC_ALL].AddClickDelegate(AllDelegate);
        m_BtnList[(int)GameEnum.DESTINYCLASS.DC_F].AddClickDelegate(FRowDelegate);
        m_BtnList[(int)GameEnum.DESTINYCLASS.DC_M].AddClickDelegate(MRowDelegate);
        m_BtnList[(int)GameEnum.DESTINYCLASS.DC_B].AddClickDelegate(BRowDelegate);

        m_PhysicsBtn.onStateChange += PhysicsBtnDelegate;
        m_MagicBtn.onStateChange += MagicBtnDelegate;

        InitCardSelect();
        // The not-yet section stays hidden until OnInitEnd decides whether it has any items.
        InitNotYetDemonsState(false);
    }
    void InitNotYetDemonsState(bool _Flag)
    {
        for (int i = 0; i < m_NotYeDemonsObjList.Count; i++)
        {
            m_NotYeDemonsObjList[i].SetActive(_Flag);
        }
    }
    void InitCardSelect()
    {
        m_CardSelectPanel.onSelectBound += OnSelectBound;
        m_CardSelectPanel.onSelectChange += OnSelectChange;
        m_CardSelectPanel.onPreSelectBound += onPreSelectBound;
        List<CardInfo> cardlist = null;
        // The static m_isEmploy flag picks which card source fills the panel.
        if(!Panel_TeamCardSet.m_isEmploy)
        {
            cardlist = CardTool.CanBattleCards();
        }
        else
        {
            cardlist =CardTool.CanBattleCards1();
        }
        
        cardlist.Sort(CardTool.CardSort);
        // Subscribed before Init, so the end callback is caught even if the panel finishes during
        // that call.
        m_CardSelectPanel.onInitEnd += new CardSelectPanel.OnInitEnd(OnInitEnd);
        m_CardSelectPanel.MaxSelect = 5;
        m_CardSelectPanel.Init(cardlist);
    }

    void OnSelectBound(DeckItem_Select tDs, bool isSelect)
    {
        if (on_SelectCard != null)
        {
            on_SelectCard(isSelect, tDs.Card.Info);
        }
    }

    /// <summary>
    /// Returns false when selecting, or when nobody listens, so only deselection can be vetoed or
    /// approved by a subscriber.
    /// </summary>
    bool onPreSelectBound(DeckItem_Select tDs, bool isSelect)
    {
        if (!isSelect && on_PreSelectCard != null)
        {
            return on_PreSelectCard(tDs.Card.Info);
        }
        return false;
    }

    /// <summary>
    /// Passes the panel's full item list to subscribers rather than itemList.
    /// </summary>
    void OnSelectChange(List<CardInfo> itemList)
    {
        List<DeckItem_Select> CardList = m_CardSelectPanel.GetAllItem();
        if (on_SelectChange != null)
        {
            on_SelectChange(CardList);
        }
    }

    /// <summary>
    /// The order is: preselected cards are fetched, listeners get the item list, MenuObject is
    /// notified, the not-yet section is built, and only then are the preselected cards added to the
    /// panel.
    /// </summary>
    void OnInitEnd()
    {
        List<CardInfo> CardList = new List<CardInfo>();
        if (on_EndInit != null)
        {
            CardList = on_EndInit();
        }

        OnSelectChange(CardList);

        MenuObject.Instance.On_AddTeamCard();
        
        InitCreateNotYetDemons();

        m_CardSelectPanel.AddSelectItem(CardList);
    }
    /// <summary>
    /// The objects must be active before StartInit runs. They are hidden again if it yields zero
    /// items, and the table is then laid out.
    /// </summary>
    void InitCreateNotYetDemons()
    {
        InitNotYetDemonsState(true);

        m_NotYetDemonsItem.StartInit();
        
        if(m_NotYetDemonsItem.ItemNum == 0)
        {
            InitNotYetDemonsState(false);
        }
        m_Table.Reposition();
    }
    void AllDelegate(GameObject _Obj)
    {
        OnRefresshData((int)GameEnum.DESTINYCLASS.DC_ALL);
        MenuObject.Instance.On_AddTeamCard();
    }
    void FRowDelegate(GameObject _Obj)
    {
        OnRefresshData((int)GameEnum.DESTINYCLASS.DC_F);
        MenuObject.Instance.On_AddTeamCard();
    }
    void MRowDelegate(GameObject _Obj)
    {
        OnRefresshData((int)GameEnum.DESTINYCLASS.DC_M);
        MenuObject.Instance.On_AddTeamCard();
    }
    void BRowDelegate(GameObject _Obj)
    {
        OnRefresshData((int)GameEnum.DESTINYCLASS.DC_B);
        MenuObject.Instance.On_AddTeamCard();
    }
    /// <summary>
    /// val is not read. Every checked class button triggers a refresh with both checkbox states
    /// read fresh, so two checked buttons mean two refreshes.
    /// </summary>
    void PhysicsBtnDelegate(bool val)
    {
        for (int i = 0; i < m_BtnList.Length; i++)
        {
            if (m_BtnList[i].gameObject.GetComponent<NGUICheckbox>().isChecked)
            {
                OnRefresshData(i);
                MenuObject.Instance.On_AddTeamCard();
            }
        }
    }
    void MagicBtnDelegate(bool val)
    {
        for (int i = 0; i < m_BtnList.Length; i++)
        {
            if (m_BtnList[i].gameObject.GetComponent<NGUICheckbox>().isChecked)
            {
                OnRefresshData(i);
                MenuObject.Instance.On_AddTeamCard();
            }
        }
    }
    /// <summary>
    /// Both views get the same class filter and checkbox flags, and the table then re-lays out
    /// because their sizes may change.
    /// </summary>
    void OnRefresshData(int _ClassState)
    {
        m_NotYetDemonsItem.OnRefreshData(_ClassState, m_PhysicsBtn.isChecked ,m_MagicBtn.isChecked);
        m_CardSelectPanel.OnRefreshData(_ClassState, m_PhysicsBtn.isChecked ,m_MagicBtn.isChecked);
        m_Table.Reposition();
    }
	
    public void onHideSelect(CardInfo pCardInfo)
    {
        m_CardSelectPanel.HideSelect(pCardInfo);
    }

    public void SetPrefab(GameObject _Obj)
    {
        m_CardSelectPanel.SetPrefab(_Obj);
    }

    public List<DeckItem_Select> GetAllItem()
    {
        return m_CardSelectPanel.GetAllItem();
    }

    /// <summary>
    /// Every value in the deck's CardSlot map is added as a selected item, whatever its key.
    /// </summary>
    public void AddTeamCardList(DeckInfo _DeckInfo)
    {
        List<CardInfo> _CardInfoList = new List<CardInfo>();
        foreach(KeyValuePair<int, CardInfo>_KeyValuePair in _DeckInfo.CardSlot)
        {
            _CardInfoList.Add(_KeyValuePair.Value);
        }
        m_CardSelectPanel.AddSelectItem(_CardInfoList);
    }

    /// <summary>
    /// The panel is updated only if the slot is still present in CardData.
    /// </summary>
    void onReviveIslandCardResult(int slot)
    {
        if (PlayerInfomation.Instance.CardData.ContainsKey(slot))
        {
            CardInfo ca = PlayerInfomation.Instance.CardData[slot];
            m_CardSelectPanel.UpdateCardInfo(slot);
        }
    }

    /// <summary>
    /// The steps run in order: the new card is recorded, the old slot leaves the not-yet section,
    /// which is hidden if now empty, the new card joins the panel, the table is laid out, and the
    /// dialog coroutine starts if the new slot exists.
    /// </summary>
    void onsplitComposeCardAck(byte bagID, uint oldSlot, uint newSlot)
    {
        PlayerInfoDataTool.SaveNewCard();

        m_NotYetDemonsItem.RemoveItem((int)oldSlot);
        if (m_NotYetDemonsItem.ItemNum == 0)
        {
            InitNotYetDemonsState(false);
        }

        if(PlayerInfomation.Instance.CardData.ContainsKey((int)newSlot))
            m_CardSelectPanel.AddCardItem(PlayerInfomation.Instance.CardData[(int)newSlot]);

        m_Table.Reposition();

        //此时的newSlot的应该和rewardCard中奖励的卡片相同
        if (PlayerInfomation.Instance.CardData.ContainsKey((int)newSlot))
            StartCoroutine(NewCard(PlayerInfomation.Instance.CardData[(int)newSlot].ID)); 
    }

    /// <summary>
    /// Waits one frame, then acts only if the card ID is in NewList. It locks the camera, waits one
    /// second, hides the top panel and one host panel, shows the new-card dialog, records the card
    /// as old, and unlocks.
    /// </summary>
    IEnumerator NewCard(int RewardId)
    {
        yield return null;
        if (PlayerInfoDataTool.NewList.ContainsKey(RewardId))
        {
            CameraTool.Lock(true);
            m_CameraLocked = true;
            yield return new WaitForSeconds(1.0f);
            Panel_Top.Instance.Hide();

            // Only the first existing instance, checked in this order, is hidden.
            if (Panel_MaterialBag.Instance != null)
            {
                Panel_MaterialBag.Instance.Hide();
            }
            else if (Panel_CardCollection.Instance != null)
            {
                Panel_CardCollection.Instance.Hide();
            }
            else if (Panel_HomeEmployCard.Instance != null)
            {
                Panel_HomeEmployCard.Instance.Hide();
            }

            MenuObject.Instance.On_NewCardMove(false);

            PanelManagerCtrl.ShowDialog("NewCard_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(RewardId, string.Empty ,true);
            PlayerInfoDataTool.SaveOldCard();

            CameraTool.Lock(false);
            m_CameraLocked = false;
        }
    }

    public void UpdateCardInfo(int slot)
    {
        
    }
}
