/*
 * Runs the team-editing dialog. A team view (m_TeamItem) is edited from one of three source lists:
 * the player's cards, guild cards or saved teams, with InitPosition showing one list at a time.
 * Selection events from the lists are checked here for a duplicate card ID, a full team, an
 * existing hired card and Lost Island validity before cards are added to or removed from the team.
 * The list highlights are then resynced from the team's slot map. A caller must use one of the Set
 * overloads to load a copy of a deck and subscribe to MenuObject's team-card event. OK copies the
 * player's own cards into PreBattleDeck, raises onButtondelegate with the edited deck and closes
 * the dialog.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class Panel_TeamCardSet : MonoBehaviour {
    [SerializeField]
    private XUIButton m_OkBtn;
    
    [SerializeField]
    private XUIButton m_BackBtn;
    
    [SerializeField]
    private XUIButton m_AllBtn;
    
    [SerializeField]
    private XUIButton m_FriendBtn;
    
    [SerializeField]
    private XUIButton m_TeamBtn;
    
    [SerializeField]
    private TeamItem m_TeamItem;
    
    [SerializeField]
    private TeamCardSelect_AllItem m_TeamCardSelect_TeamItem;
    
    [SerializeField]
    private HomeCardTeamListItem m_HomeCardTeamListItem;
    
    [SerializeField]
    private GuildFriendItem m_GuildFriendItem;
    
    [SerializeField]
    private GameObject m_FingerObj;
    
    [SerializeField]
    private XUIButton m_SutbelBtn;
    
    [SerializeField]
    private GameObject m_PrefabMine;
    
    /// <summary>
    /// Holds the card waiting on the Lost Island revive confirm, from on_PreSelectCard until
    /// LostIslandValidDelegate sends the request and clears it.
    /// </summary>
    private CardInfo tmpCardInfo;
    
    /// <summary>
    /// Read only by Init, which runs from Start, to enable or disable the team-list button. Set
    /// overloads that change it after Start have no visible effect.
    /// </summary>
    private bool ShowTeamFlag = true;
    
    public delegate void OnButtondelegate(DeckInfo pDeckInfo);
    
    public delegate void OnSelectCardDelegate(CardInfo _Info);
    
    /// <summary>
    /// When false, OnAddTeamCard only hides the finger pointer.
    /// </summary>
    private bool FingerTipFlag;
    
    /// <summary>
    /// Static, so it outlives the panel; OnDestroy resets it to false.
    /// </summary>
    public static bool m_isEmploy;
    
    /// <summary>
    /// Source mode: 0 by default, 1 after SetLostIsland, 2 after SetMine. Only mode 1 changes
    /// selection behaviour here, in on_PreSelectCard.
    /// </summary>
    private int m_Type;
    
    public Panel_TeamCardSet() {
    }
    
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null while no panel exists.
    /// </summary>
    public static Panel_TeamCardSet Instance = null;

    public event Panel_TeamCardSet.OnButtondelegate onButtondelegate;

    public event Panel_TeamCardSet.OnSelectCardDelegate onSelectCardDelegate;
    
    private void Awake() {
        Panel_TeamCardSet.Instance = this;
    }
    
    /// <summary>
    /// Both the InputManager callback and MenuObject's left-time close route to DestroyDialog. Init
    /// runs here, after any Set call made right after the panel is created.
    /// </summary>
    private void Start() {
        InputManager.Instance.Register(new InputManager.voidDelegate(this.DestroyDialogUI));
        MenuObject.Instance.onLeftTimeClose += this.DestroyDialogUI;
        MenuObject.Instance.on_NewCardMove += On_NewCardMove;
        this.Init();
    }
    
    /// <summary>
    /// Undoes every subscription made in Start and SetInfo and clears the static state, because
    /// MenuObject and InputManager outlive the panel.
    /// </summary>
    private void OnDestroy() {
        Panel_TeamCardSet.Instance = null;
        MenuObject.Instance.onLeftTimeClose -= this.DestroyDialogUI;
        InputManager.Instance.UnRegister(new InputManager.voidDelegate(this.DestroyDialogUI));
        MenuObject.Instance.onAddTeamCard -= OnAddTeamCard;
        MenuObject.Instance.on_NewCardMove -= On_NewCardMove;
        m_isEmploy = false;
    }
    
    /// <summary>
    /// Order matters: the card list is shown first, list events are wired before any selection can
    /// arrive, and the team button is enabled from ShowTeamFlag as it stands at Start.
    /// </summary>
    private void Init() {
        this.InitPosition(0);
        this.InitBtnDelegate();
        this.InitMyTeamDelegate();
        this.InitAllCardList();
        this.InitTeamList();
        this.HideTeamTypeBtn(ShowTeamFlag);
    }
    
    /// <summary>
    /// Shows one list by placing it at the origin and the other two at (-6000, -6000). For example,
    /// 1 shows the guild list. Any value other than 0, 1 or 2 leaves all positions unchanged.
    /// </summary>
    private void InitPosition(int _Type) {
        if(_Type == 0) {
            this.m_TeamCardSelect_TeamItem.transform.localPosition = new Vector3(0f, 0f, 0f);
            this.m_HomeCardTeamListItem.transform.localPosition = new Vector3(-6000f, -6000f, 0f);
            this.m_GuildFriendItem.transform.localPosition = new Vector3(-6000f, -6000f, 0f);
        }
        else  {
            if(_Type == 1) {
                this.m_TeamCardSelect_TeamItem.transform.localPosition = new Vector3(-6000f, -6000f, 0f);
                this.m_HomeCardTeamListItem.transform.localPosition = new Vector3(-6000f, -6000f, 0f);
                this.m_GuildFriendItem.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            else  {
                if(_Type == 2) {
                    this.m_TeamCardSelect_TeamItem.transform.localPosition = new Vector3(-6000f, -6000f, 0f);
                    this.m_HomeCardTeamListItem.transform.localPosition = new Vector3(0f, 0f, 0f);
                    this.m_GuildFriendItem.transform.localPosition = new Vector3(-6000f, -6000f, 0f);
                }
            }
        }
    }
    
    private void DestroyDialogUI() {
        this.DestroyDialog();
    }
    
    /// <summary>
    /// Builds a new DeckInfo with the same ID, leader slot and slot-to-card entries. The CardInfo
    /// objects are shared, not cloned. The Clear makes the copy hold only the source entries.
    /// </summary>
    private DeckInfo CopyDeckInfo(DeckInfo pDeckInfo) {
        DeckInfo pDeckInfo2 = new DeckInfo();
        pDeckInfo2.ID = pDeckInfo.ID;
        pDeckInfo2.LeaderTeamSlot = pDeckInfo.LeaderTeamSlot;
        pDeckInfo2.CardSlot.Clear();
        foreach(KeyValuePair<int, CardInfo> current in pDeckInfo.CardSlot) {
            pDeckInfo2.CardSlot.Add(current.Key, current.Value);
        }
        return pDeckInfo2;
    }
    
    private void InitBtnDelegate() {
        this.m_BackBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(this.CancelDelegate));
        this.m_OkBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(this.OKDelegate));
        this.m_AllBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(this.AllDelegate));
        this.m_FriendBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(this.FriendDelegate));
        this.m_TeamBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(this.TeamDelegate));
        // The combination button is optional in the prefab; onShowSutbelBtn also checks it for
        // null.
        if(this.m_SutbelBtn != null) {
            this.m_SutbelBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(this.SutbelDelegate));
        }
    }
    
    private void InitGuildBtn(bool _Flag) {
        this.m_FriendBtn.isEnabled = _Flag;
    }
    
    private void InitMyTeamDelegate() {
        this.m_TeamItem.onHideSelect += onHideSelect;
        this.m_TeamItem.onShowSutbelBtn += onShowSutbelBtn;
    }
    
    private void InitAllCardList() {
        this.m_TeamCardSelect_TeamItem.on_SelectCard += OnSelectBound;
        this.m_TeamCardSelect_TeamItem.on_SelectChange += OnSelectChange;
        this.m_TeamCardSelect_TeamItem.on_PreSelectCard += on_PreSelectCard;
        this.m_TeamCardSelect_TeamItem.on_EndInit += on_EndInit;
        this.m_GuildFriendItem.onSelectCard += OnSelectEmployCard;
        this.m_GuildFriendItem.onCanSelectCard += onCanSelectCard;
    }
    
    /// <summary>
    /// Sends the hide request to the list that owns the card: the guild list for guild-employ bag
    /// cards, and the card list for everything else.
    /// </summary>
    private void onHideSelect(CardInfo pCardInfo) {
        if(pCardInfo.BagID == GameEnum.BAG_GuildEmplpy) {
            this.m_GuildFriendItem.onHideSelect(pCardInfo);
        }
        else  {
            this.m_TeamCardSelect_TeamItem.onHideSelect(pCardInfo);
        }
    }
    
    private void onShowSutbelBtn(bool _flag) {
        if(this.m_SutbelBtn == null) {
            return;
        }
        this.m_SutbelBtn.gameObject.SetActive(_flag);
    }
    
    private bool CheckSomeCardID(CardInfo _Info) {
        return this.m_TeamItem.CheckSomeCardID(_Info);
    }
    
    private bool Check_EmployCardHave() {
        return this.m_TeamItem.Check_EmployCardHave();
    }
    
    /// <summary>
    /// Hands the card list the team's current cards when it finishes building, so it can mark them.
    /// </summary>
    private List<CardInfo> on_EndInit() {
        return this.m_TeamItem.GetCardInfo();
    }
    
    /// <summary>
    /// A select on a card whose ID is already in the team shows a popup and returns early, without
    /// raising onSelectCardDelegate. Otherwise a select toggles the card by its bag slot: it is
    /// removed if the deck already holds it and added if not. A deselect always removes it.
    /// </summary>
    private void OnSelectBound(bool _IsSelect, CardInfo _Info) {
        if(_IsSelect) {
            if(this.CheckSomeCardID(_Info)) {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_EmploySomeCardID"), null);
                return;
            }
            if(this.m_TeamItem.m_DeckInfo.IsHaveCard(_Info.bagSlot)) {
                this.m_TeamItem.RemoveCard(_Info);
            }
            else  {
                this.m_TeamItem.AddCard(_Info);
            }
        }
        else  {
            this.m_TeamItem.RemoveCard(_Info);
        }
        if(this.onSelectCardDelegate != null) {
            this.onSelectCardDelegate(_Info);
        }
    }
    
    /// <summary>
    /// Returning true blocks the selection. In Lost Island mode an invalid card is stored and a
    /// confirm asks whether to revive it, with the count from LostislandReceiveCard in the message.
    /// Otherwise a full team blocks with a popup.
    /// </summary>
    private bool on_PreSelectCard(CardInfo _Info) {
        if(this.m_Type == 1 && !_Info.LostIslandValid) {
            this.tmpCardInfo = _Info;
            PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_CanUseDead_LostIsland"), this.LostislandReceiveCard()), new PopUpEndEvent(this.LostIslandValidDelegate));
            return true;
        }
        if(this.m_TeamItem.IsFullCard()) {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tCardTeamFull"), null);
            return true;
        }
        return false;
    }
    
    private int LostislandReceiveCard() {
        return CardTool.ResetLostisland();
    }
    
    /// <summary>
    /// Only the left button with a stored card sends the revive request for that card's bag slot,
    /// behind a wait screen. Clearing tmpCardInfo makes a repeated callback do nothing.
    /// </summary>
    private void LostIslandValidDelegate(PopupEndResult _Result) {
        if(_Result == PopupEndResult.PER_LEFT && this.tmpCardInfo != null) {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ReviveIslandCardReq(this.tmpCardInfo.bagSlot));
            this.tmpCardInfo = null;
        }
    }
    
    /// <summary>
    /// For each list item, marks whether its card equals any card in the team. Select(true) is
    /// called only on a match; unmatched items just get ShowFlag(false). For example, with team {A,
    /// B} and items A and C, A is selected and flagged, and C is unflagged.
    /// </summary>
    private void OnSelectChange(List<DeckItem_Select> tList) {
        List<CardInfo> list = new List<CardInfo>(this.m_TeamItem.m_DeckInfo.CardSlot.Values);
        int i = 0;
        int count = tList.Count;
        while(i < count) {
            DeckItem_Select deckItem_Select = tList[i].gameObject.GetComponent<DeckItem_Select>();
            bool flag = false;
            int j = 0;
            int count2 = list.Count;
            while(j < count2) {
                CardInfo cardInfo = list[j];
                if(deckItem_Select.Card.Info.IsEqual(cardInfo)) {
                    flag = true;
                    deckItem_Select.Select(flag);
                    break;
                }
                j++;
            }
            deckItem_Select.ShowFlag(flag);
            i++;
        }
    }
    
    /// <summary>
    /// Same toggle as OnSelectBound, but it tests the deck by the CardInfo itself and raises no
    /// onSelectCardDelegate. The duplicate-ID check still returns early.
    /// </summary>
    private void OnSelectEmployCard(bool _IsSelect, CardInfo _Info, long _PlayerID) {
        if(_IsSelect) {
            if(this.CheckSomeCardID(_Info)) {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_EmploySomeCardID"), null);
                return;
            }
            if(this.m_TeamItem.m_DeckInfo.IsHaveCard(_Info)) {
                this.m_TeamItem.RemoveCard(_Info);
            }
            else  {
                this.m_TeamItem.AddCard(_Info);
            }
        }
        else  {
            this.m_TeamItem.RemoveCard(_Info);
        }
    }
    
    /// <summary>
    /// Returning true blocks the guild-card selection. The checks run in order: same card ID, a
    /// hired card already in the team, then a full team, whose message includes
    /// GameEnum.TeamMaxNum. Deselecting is never blocked.
    /// </summary>
    private bool onCanSelectCard(bool _IsSelect, CardInfo _Info, long _PlayerID) {
        if(_IsSelect) {
            if(this.CheckSomeCardID(_Info)) {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_EmploySomeCardID"), null);
                return true;
            }
            if(this.Check_EmployCardHave()) {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_Check_EmployCardHave"), null);
                return true;
            }
            if(this.m_TeamItem.IsFullCard()) {
                string text = string.Format(StringLoc.Loc("eCardSelectBaxMax"), GameEnum.TeamMaxNum);
                PanelManagerCtrl.ShowPopup(text, null);
                return true;
            }
        }
        return false;
    }
    
    private void InitTeamList() {
        this.m_HomeCardTeamListItem.onClickTeamBtn += OpenSwapDlg;
    }
    
    /// <summary>
    /// Loads a saved team. The team view is reset with a copy, the card list gets that copy's
    /// cards, and then SwapTeamCard sets the team view to the passed deck itself.
    /// </summary>
    private void OpenSwapDlg(DeckInfo _DeckInfo) {
        DeckInfo deckInfo = this.CopyDeckInfo(_DeckInfo);
        this.m_TeamItem.Reset(deckInfo);
        this.m_TeamCardSelect_TeamItem.AddTeamCardList(deckInfo);
        this.SwapTeamCard(_DeckInfo);
    }
    
    /// <summary>
    /// Unlike OnSelectChange, this calls Select on every item with true or false, so cards from the
    /// previous team lose their selection. MenuObject is notified afterwards.
    /// </summary>
    private void SwapTeamCard(DeckInfo pDeckInfo) {
        this.m_TeamItem.Set(pDeckInfo);
        List<CardInfo> list = new List<CardInfo>(this.m_TeamItem.m_DeckInfo.CardSlot.Values);
        List<DeckItem_Select> allItem = this.m_TeamCardSelect_TeamItem.GetAllItem();
        int i = 0;
        int count = allItem.Count;
        while(i < count) {
            DeckItem_Select deckItem_Select = allItem[i].gameObject.GetComponent<DeckItem_Select>();
            bool select = false;
            int j = 0;
            int count2 = list.Count;
            while(j < count2) {
                CardInfo cardInfo = list[j];
                if(deckItem_Select.Card.Info.IsEqual(cardInfo)) {
                    select = true;
                    break;
                }
                j++;
            }
            deckItem_Select.Select(select);
            i++;
        }
        MenuObject.Instance.On_AddTeamCard();
    }
    
    /// <summary>
    /// Rebuilds PreBattleDeck from team slots 0 to 4, skipping empty slots. The listener gets the
    /// edited deck before the dialog is destroyed.
    /// </summary>
    private void OKDelegate(GameObject gOBj) {
        PlayerInfomation.Instance.PreBattleDeck.Clear();
        for(int i = 0; i < 5; i++) {
            CardInfo card = this.m_TeamItem.m_DeckInfo.GetCard(i);
            if(card != null) {
                // Only cards from the player's own card bag go into PreBattleDeck, so guild-employ
                // cards are left out.
                if(card.BagID == GameEnum.BAG_CARD) {
                    PlayerInfomation.Instance.PreBattleDeck.Add(card);
                }
            }
        }
        if(this.onButtondelegate != null) {
            this.onButtondelegate(this.m_TeamItem.m_DeckInfo);
        }
        this.DestroyDialog();
    }
    
    private void CancelDelegate(GameObject gOBj) {
        this.DestroyDialog();
    }
    
    private void AllDelegate(GameObject gOBj) {
        this.InitPosition(0);
    }
    
    private void FriendDelegate(GameObject gOBj) {
        this.InitPosition(1);
    }
    
    private void TeamDelegate(GameObject gOBj) {
        this.InitPosition(2);
    }
    
    private void DestroyDialog() {
        PanelManagerCtrl.DestroyDialog(base.gameObject.name);
    }
    
    /// <summary>
    /// Asks CheckStumbles about the team's card IDs. An empty result shows a popup and stops.
    /// Otherwise the dialog is opened, and must exist before GetDialogComponent can fetch it and
    /// receive the ID list.
    /// </summary>
    private void SutbelDelegate(GameObject gOBj) {
        List<int> cardIDList = this.m_TeamItem.GetCardIDList();
        Dictionary<int, int> dictionary = PlayerInfoDataTool.CheckStumbles(cardIDList, false, 1);
        if(dictionary.Count == 0) {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("NoHaveConjoinpossibilities"), null);
            return;
        }
        PanelManagerCtrl.ShowDialog("SutmbelCom_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SutbelCom>("SutmbelCom_Dlg").Set(cardIDList);
    }
    
    public void Set(DeckInfo pDeckInfo) {
        this.Set(pDeckInfo, false, false);
    }
    
    /// <summary>
    /// Shared by every Set overload. Each call adds an onAddTeamCard subscription, which OnDestroy
    /// removes. The team gets a copy of the deck, and the combination button shows only when
    /// GetStumblesNum is non-zero.
    /// </summary>
    private void SetInfo(DeckInfo pDeckInfo) {
        MenuObject.Instance.onAddTeamCard += OnAddTeamCard;
        this.m_TeamItem.Set(this.CopyDeckInfo(pDeckInfo));
        int stumblesNum = this.m_TeamItem.GetStumblesNum();
        this.onShowSutbelBtn(stumblesNum != 0);
    }
    
    public void Set(DeckInfo _DeckInfo, bool _Flag) {
        this.Set(_DeckInfo, _Flag, false);
    }
    
    public void Set(DeckInfo _DeckInfo, bool _Flag, bool _ShowGuild) {
        this.FingerTipFlag = _Flag;
        this.SetInfo(_DeckInfo);
        this.InitGuildBtn(_ShowGuild);
    }
    
    /// <summary>
    /// ShowTeamFlag is assigned after SetInfo. It only reaches the team button if this runs before
    /// Start calls Init.
    /// </summary>
    public void Set(DeckInfo _DeckInfo, bool _Flag, bool _ShowGuild, bool Flag) {
        this.FingerTipFlag = _Flag;
        this.SetInfo(_DeckInfo);
        this.InitGuildBtn(_ShowGuild);
        this.ShowTeamFlag = Flag;
    }
    
    /// <summary>
    /// Writes the static employ flag, which stays set until this panel is destroyed.
    /// </summary>
    public void Set(DeckInfo _DeckInfo, bool _Flag, bool _ShowGuild, bool Flag, bool isEmploy) {
        this.FingerTipFlag = _Flag;
        this.SetInfo(_DeckInfo);
        this.InitGuildBtn(_ShowGuild);
        this.ShowTeamFlag = Flag;
        Panel_TeamCardSet.m_isEmploy = isEmploy;
    }
    
    /// <summary>
    /// Switches to mode 1, so invalid Lost Island cards trigger the revive prompt. The card list
    /// uses the given prefab, and the static GuildFriendItem.Flag is set to true.
    /// </summary>
    public void SetLostIsland(GameObject _Obj) {
        this.m_Type = 1;
        this.m_TeamCardSelect_TeamItem.SetPrefab(_Obj);
        this.m_HomeCardTeamListItem.SetTeamItemType(TeamItem_Type.LostIsland);
        GuildFriendItem.Flag = true;
    }
    
    /// <summary>
    /// Switches to mode 2. The card-list prefab is replaced only if m_PrefabMine is assigned.
    /// </summary>
    public void SetMine() {
        this.m_Type = 2;
        this.m_HomeCardTeamListItem.SetTeamItemType(TeamItem_Type.Mine);
        if(this.m_PrefabMine != null) {
            this.m_TeamCardSelect_TeamItem.SetPrefab(this.m_PrefabMine);
        }
    }
    
    public void SetPrefab(GameObject gObj) {
        this.m_TeamCardSelect_TeamItem.SetPrefab(gObj);
    }
    
    public void HideTeamBtn(bool _flag) {
        this.m_TeamItem.gameObject.SetActive(_flag);
    }
    
    private void HideTeamTypeBtn(bool _flag) {
        this.m_TeamBtn.isEnabled = _flag;
    }
    
    /// <summary>
    /// Moves the finger pointer to the first active, unselected card in the list while the team can
    /// take another card. It hides the pointer when no such card exists, when the team cannot add a
    /// card, or when FingerTipFlag is off. While a tutorial dialog state is active, the pointer is
    /// left as it is.
    /// </summary>
    private void OnAddTeamCard() {
        if(!this.FingerTipFlag) {
            this.m_FingerObj.SetActive(this.FingerTipFlag);
            return;
        }
        if(TutorialManager.Instance.StateFlag != Tutorial_State_Type.Tutorial_Dlg_None) {
            return;
        }
        if(this.m_TeamItem.IsAddCard()) {
            List<DeckItem_Select> allItem = this.m_TeamCardSelect_TeamItem.GetAllItem();
            bool flag = false;
            for(int i = 0; i < allItem.Count; i++) {
                DeckItem_Select deckItem_Select = allItem[i];
                if(!deckItem_Select.isSelected) {
                    if(NGUITools.GetActive(deckItem_Select.gameObject)) {
                        flag = true;
                        this.m_FingerObj.SetActive(true);
                        Vector3 localPosition = deckItem_Select.transform.localPosition;
                        // Takes the item's x and y and forces z to 0.
                        this.m_FingerObj.transform.localPosition = new Vector3(localPosition.x, localPosition.y, 0f);
                        break;
                    }
                }
            }
            if(!flag) {
                this.m_FingerObj.SetActive(false);
            }
        }
        else  {
            this.m_FingerObj.SetActive(false);
        }
    }
    
    /// <summary>
    /// true puts the panel at the origin; false moves it to y = -3000.
    /// </summary>
    private void On_NewCardMove(bool _Flag) {
        if(_Flag) {
            base.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        else  {
            base.transform.localPosition = new Vector3(0f, -3000f, 0f);
        }
    }
    
    /// <summary>
    /// A delay of exactly 0 moves the panel at once; any other value waits in a coroutine, which
    /// stops if this object is destroyed first.
    /// </summary>
    public void Hide(float delay) {
        if(delay == 0f) {
            base.transform.localPosition = new Vector3(0f, -3000f, 0f);
        }
        else  {
            base.StartCoroutine(this.HideCoroutine(delay));
        }
    }
    
    private IEnumerator HideCoroutine(float delay) {
        yield return new WaitForSeconds(delay);
        base.transform.localPosition = new Vector3(0f, -3000f, 0f);
        yield break;
    }
    
    /// <summary>
    /// Always goes through the coroutine, even with a delay of 0, unlike Hide.
    /// </summary>
    public void Show(float delay) {
        base.StartCoroutine(this.ShowCoroutine(delay));
    }
    
    private IEnumerator ShowCoroutine(float delay) {
        yield return new WaitForSeconds(delay);
        base.transform.localPosition = new Vector3(0f, 0f, 0f);
        yield break;
    }
    
    /// <summary>
    /// Fills playerID and slotID only for a card with PlayerID &gt; 0 and bagSlot &gt;= 0. slotID
    /// is the key of the hire entry in that player's map whose card slot equals bagSlot. For
    /// example, PlayerID 42 and bagSlot 3, with entry key 7 holding slot 3, gives slotID 7. With no
    /// match, slotID keeps the value the new SMemberCard has.
    /// </summary>
    public static SMemberCard InitMemberCard(CardInfo _GuildCardInfo) {
        SMemberCard result = new SMemberCard();
        if(_GuildCardInfo.PlayerID > 0L && _GuildCardInfo.bagSlot >= 0) {
            result.playerID = _GuildCardInfo.PlayerID;
            foreach(KeyValuePair<long, MapHireCardInfo> current in PlayerInfomation.Instance.GuildHireCardMap) {
                long key = current.Key;
                if(key == _GuildCardInfo.PlayerID) {
                    MapHireCardInfo value = current.Value;
                    foreach(KeyValuePair<int, SHireCardInfo> current2 in value) {
                        SHireCardInfo value2 = current2.Value;
                        if(value2.cardInfo.slot == _GuildCardInfo.bagSlot) {
                            result.slotID = current2.Key;
                            return result;
                        }
                    }
                }
            }
        }
        return result;
    }
}
