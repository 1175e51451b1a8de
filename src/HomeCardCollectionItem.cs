/*
 * Builds a card collection view with two grids: entries for owned cards, created at once in Start,
 * and entries for cards not yet owned, created a few per frame by a coroutine. Real ids collected
 * from owned cards keep the second grid from repeating them, and each real id appears at most once
 * there. Class buttons and the physics and magic checkboxes filter both lists, but only after
 * InitFlag is set at the end of the coroutine. A split or compose acknowledgement swaps a fragment
 * entry for an owned one and can open a new-card dialog, holding a camera lock that OnDestroy
 * releases if it is still set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HomeCardCollectionItem : MonoBehaviour
{
    [SerializeField]
    XUIButton[] m_BtnList;
    [SerializeField]
    NGUICheckbox m_PhysicsBtn;
    [SerializeField]
    NGUICheckbox m_MagicBtn;
    [SerializeField]
    NGUITable m_Table;
    [SerializeField]
    NGUIGrid m_GridDemons;
    [SerializeField]
    GameObject m_PbDemos;
    [SerializeField]
    NGUIGrid m_GridNotYetDemons;
    [SerializeField]
    GameObject m_PbNotYetDemons;
    /// <summary>
    /// Set only when the not-yet-owned coroutine finishes; until then, filter requests show a popup
    /// and checkbox clicks are cancelled.
    /// </summary>
    bool InitFlag = false;
    List<CardBagCollectionItem> m_AlreadyList = new List<CardBagCollectionItem>();
    /// <summary>
    /// Not-yet-owned entries; cleared when the coroutine starts and trimmed when a split or compose
    /// consumes an entry's slot.
    /// </summary>
    List<CardInBagItem> m_AllCardList = new List<CardInBagItem>();
    void Start()
    {
        MenuObject.Instance.onsplitComposeCardAck += onsplitComposeCardAck;
        Init();
        PlayerInfoDataTool.SaveOldCard();
    }

    /// <summary>
    /// True while NewCard holds the camera lock, so destruction during its one-second wait still
    /// unlocks the camera.
    /// </summary>
    private bool m_CameraLocked;

    void OnDestroy()
    {
        MenuObject.Instance.onsplitComposeCardAck -= onsplitComposeCardAck;
        if (m_CameraLocked)
            CameraTool.Lock(false);
    }

    void Init()
    {
        // The checkbox handlers pass a checked button's index straight to OnManagementCard. Each
        // index must therefore equal the CardClass value its own delegate uses, and the array
        // needs at least four entries.
        m_BtnList[0].AddClickDelegate(AllDelegate);
        m_BtnList[1].AddClickDelegate(FRowDelegate);
        m_BtnList[2].AddClickDelegate(MRowDelegate);
        m_BtnList[3].AddClickDelegate(BRowDelegate);
        m_PhysicsBtn.onStateChange += PhysicsBtnDelegate;
        m_MagicBtn.onStateChange += MagicBtnDelegate;
        // Pre-responders run before the click, so they can cancel it while loading.
        m_PhysicsBtn.gameObject.GetComponent<XUIButton>().AddPreResponder(PrePhysicsDelegate);
        m_MagicBtn.gameObject.GetComponent<XUIButton>().AddPreResponder(PreMagicDelegate);
        CreateItem();
    }
    void CreateItem()
    {
        // Owned entries come first because their real ids decide which cards the second grid
        // skips.
        List<int> tAlreadGotList = CreateDemonsCaptured();
        ResponitionGrid();
        DemonsNotYetCaptured(tAlreadGotList);
    }
    List<int> CreateDemonsCaptured()
    {
        List<CardInfo> tList = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        List<int> AlreadGotList = new List<int>();
        tList.Sort(CardTool.CardSort);
        for (int i = 0, imax = tList.Count; i < imax; i++)
        {
            CardInfo tInfo = tList[i];
            // Each qualifying card gets its own entry even when real ids repeat; the returned list
            // holds each real id once.
            int tPrefabID = CreateSingleDemonsCaptured(tInfo);
            if (tPrefabID != -1 && !AlreadGotList.Contains(tPrefabID))
            {
                AlreadGotList.Add(tPrefabID);
            }
        }
        RepositionGridDemons();
        return AlreadGotList;
    }
    int CreateSingleDemonsCaptured(CardInfo _Info)
    {
        int tPrefabId = -1;
        // Fragments and cards that CardTool.IsAppear rejects create nothing and return -1.
        if (_Info.IsFragment == false && CardTool.IsAppear(_Info.ID))
        {
            tPrefabId = CardTool.CardRealID(_Info);
            GameObject tObj = NGUITools.AddChild(m_GridDemons.gameObject, m_PbDemos);
            CardBagCollectionItem tItem = tObj.GetComponent<CardBagCollectionItem>();
            tItem.Set(_Info);
            m_AlreadyList.Add(tItem);
        }
        return tPrefabId;
    }
    void DemonsNotYetCaptured(List<int> _AlreadGotList)
    {
        StartCoroutine(InitDemonsNotYetCaptured(_AlreadGotList));
    }
    IEnumerator InitDemonsNotYetCaptured(List<int> _AlreadGotList)
    {
        {
            m_AllCardList.Clear();
            List<int> tAlreadyPrefabID = new List<int>();
            // First pass: owned fragments, sorted by CardTool.SortNum, giving one entry per real
            // id.
            List<CardInfo> cardInfoList = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
            List<CardInfo> cardFragmentInfoList = new List<CardInfo>();
            for (int i = 0; i < cardInfoList.Count; i++)
            {
                if (cardInfoList[i].IsFragment)
                {
                    cardFragmentInfoList.Add(cardInfoList[i]);
                }
            }
            cardFragmentInfoList.Sort(CardTool.SortNum);
            for (int i = 0; i < cardFragmentInfoList.Count; i++)
            {
                // CheckID tests both lists only with Contains, so their argument order does not
                // change the result.
                if (!CheckID(cardFragmentInfoList[i].Data, tAlreadyPrefabID, _AlreadGotList))
                {
                    continue;
                }
                int tRealID = CardTool.CardRealID(cardFragmentInfoList[i].Data);
                // Recording the real id stops later fragments and the data-table pass from
                // repeating it.
                tAlreadyPrefabID.Add(tRealID);
                GameObject mobj = CreateSingle(cardFragmentInfoList[i].Data.Id);
                // Names read group_index, e.g. 00_03 for fragment loop index 3 and 01_12 for
                // data-table index 12.
                mobj.name = string.Format("{0:00}_{1:00}", 0, i);
                RepositionGridNotYetDemons();
                // Two frames pass after each entry, spreading instantiation across frames.
                yield return null;
                yield return null;
            }
            List<CardData> DataIDList = new List<CardData>();
            // Second pass: every data-table card that passes CheckID and has no entry yet. The
            // cards are collected first so the sort covers the whole set.
            List<CardData> tDataList = new List<CardData>(DataManager.Instance.CardData.Values);
            for (int i = 0, imax = tDataList.Count; i < imax; i++)
            {
                if (!CheckID(tDataList[i], tAlreadyPrefabID, _AlreadGotList))
                {
                    continue;
                }
                int tRealID = CardTool.CardRealID(tDataList[i]);
                tAlreadyPrefabID.Add(tRealID);
                DataIDList.Add(tDataList[i]);
            }
            DataIDList.Sort(CardTool.SortDemonsNotYetCapturedData);
            for (int i = 0, imax = DataIDList.Count; i < imax; i++)
            {
                GameObject mobj = CreateSingle(DataIDList[i].Id);
                mobj.name = string.Format("{0:00}_{1:00}", 1, i);
                RepositionGridNotYetDemons();
                yield return null;
                yield return null;
            }
        }
        yield return null;
        // After one more frame, a final layout runs before InitFlag allows filtering.
        RepositionGridNotYetDemons();
        InitFlag = true;
        yield break;
    }
    GameObject CreateSingle(int _ID)
    {
        GameObject tObj = NGUITools.AddChild(m_GridNotYetDemons.gameObject, m_PbNotYetDemons);
        CardInBagItem tItem = tObj.GetComponent<CardInBagItem>();
        tItem.Set(_ID);
        XUIButton tBtn = tItem.GetComponent<XUIButton>();
        // Clicks are forwarded to the entry's own handler, which OpenFindFragment also calls
        // directly.
        tBtn.AddClickDelegate(CardInBagDelegate);
        m_AllCardList.Add(tItem);
        return tObj;
    }
    /// <summary>
    /// Returns false when CardTool.IsAppear rejects the id, the data table lacks it, or its real id
    /// is in either list.
    /// </summary>
    bool CheckID(CardData _Data, List<int> _AlreadGotList, List<int> _AlreadyPrefabID)
    {
        if (!CardTool.IsAppear(_Data.Id))
        {
            return false;
        }
        if (!DataManager.Instance.CardData.ContainsKey(_Data.Id))
        {
            return false;
        }
        int tRealID = CardTool.CardRealID(_Data);
        if (_AlreadGotList.Contains(tRealID))
        {
            return false;
        }
        if (_AlreadyPrefabID.Contains(tRealID))
        {
            return false;
        }
        return true;
    }
    void CardInBagDelegate(GameObject _Obj)
    {
        _Obj.GetComponent<CardInBagItem>().CardInBagItemDelegate();
    }
    void RepositionGridDemons()
    {
        m_GridDemons.Reposition();
    }
    void RepositionGridNotYetDemons()
    {
        m_GridNotYetDemons.Reposition();
    }
    void ResponitionGrid()
    {
        m_Table.Reposition();
    }
    void AllResponitionGrid()
    {
        RepositionGridDemons();
        RepositionGridNotYetDemons();
        ResponitionGrid();
    }
    void AllDelegate(GameObject _Obj)
    {
        OnManagementCard((int)CardClass.CC_NONE);
    }
    void FRowDelegate(GameObject _Obj)
    {
        OnManagementCard((int)CardClass.CC_ATTACKER);
    }
    void MRowDelegate(GameObject _Obj)
    {
        OnManagementCard((int)CardClass.CC_MAGIC);
    }
    void BRowDelegate(GameObject _Obj)
    {
        OnManagementCard((int)CardClass.CC_DEFENCER);
    }
    /// <summary>
    /// Clearing PreClickValid cancels the click before loading ends; afterwards the click proceeds.
    /// </summary>
    void PrePhysicsDelegate(GameObject obj)
    {
        if (!InitFlag)
        {
            m_PhysicsBtn.gameObject.GetComponent<XUIButton>().PreClickValid = false;
            return;
        }
    }
    /// <summary>
    /// The new state is ignored; the filter is reapplied for every checked class button, reading
    /// both checkboxes again.
    /// </summary>
    void PhysicsBtnDelegate(bool val)
    {
        if (!InitFlag)
        {
            return;
        }
        for (int i = 0; i < m_BtnList.Length; i++)
        {
            if (m_BtnList[i].gameObject.GetComponent<NGUICheckbox>().isChecked)
            {
                OnManagementCard(i);
            }
        }
    }
    
    void PreMagicDelegate(GameObject obj)
    {
        if (!InitFlag)
        {
            m_MagicBtn.gameObject.GetComponent<XUIButton>().PreClickValid = false;
            return;
        }
    }
    void MagicBtnDelegate(bool val)
    {
        if (!InitFlag)
        {
            return;
        }
        for (int i = 0; i < m_BtnList.Length; i++)
        {
            if (m_BtnList[i].gameObject.GetComponent<NGUICheckbox>().isChecked)
                OnManagementCard(i);
        }
    }
    /// <summary>
    /// An entry stays visible when its class matches, or the filter is CC_NONE, and its element is
    /// physic with the physics box checked or magic with the magic box checked; any other element
    /// type hides it. Example: with CC_MAGIC, physics checked and magic unchecked, only magic-class
    /// physic cards remain. Null entries are skipped.
    /// </summary>
    void OnManagementCard(int _ClassState)
    {
        if (!InitFlag)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("TdontInitOverForCollection"));
            return;
        }
        for (int i = 0, imax = m_AlreadyList.Count; i < imax; i++)
        {
            CardBagCollectionItem tItem = m_AlreadyList[i];
            if (tItem != null)
            {
                if (_ClassState == (int)CardClass.CC_NONE
                    || CardTool.GetClassState(tItem.GetID()) == _ClassState)
                {
                    if (CardTool.CheckElementType(tItem.GetID()) == (int)ElementType.E_PHYSIC
                    && m_PhysicsBtn.gameObject.GetComponent<NGUICheckbox>().isChecked)
                    {
                        tItem.gameObject.SetActive(true);
                    }
                    else if (CardTool.CheckElementType(tItem.GetID()) == (int)ElementType.E_MAGIC
                    && m_MagicBtn.gameObject.GetComponent<NGUICheckbox>().isChecked)
                    {
                        tItem.gameObject.SetActive(true);
                    }
                    else
                        tItem.gameObject.SetActive(false);
                }
                else
                    tItem.gameObject.SetActive(false);
            }
        }
        for (int i = 0, imax = m_AllCardList.Count; i < imax; i++)
        {
            CardInBagItem tItem = m_AllCardList[i];
            if (tItem != null)
            {
                if (_ClassState == (int)CardClass.CC_NONE
                    || CardTool.GetClassState(tItem.GetID()) == _ClassState)
                {
                    if (CardTool.CheckElementType(tItem.GetID()) == (int)ElementType.E_PHYSIC
                    && m_PhysicsBtn.gameObject.GetComponent<NGUICheckbox>().isChecked)
                    {
                        tItem.gameObject.SetActive(true);
                    }
                    else if (CardTool.CheckElementType(tItem.GetID()) == (int)ElementType.E_MAGIC
                    && m_MagicBtn.gameObject.GetComponent<NGUICheckbox>().isChecked)
                    {
                        tItem.gameObject.SetActive(true);
                    }
                    else
                        tItem.gameObject.SetActive(false);
                }
                else
                    tItem.gameObject.SetActive(false);
            }
        }
        // Both grids and the table are laid out again after the visibility changes.
        AllResponitionGrid();
    }
    void onsplitComposeCardAck(byte bagID, uint oldSlot, uint newSlot)
    {
        PlayerInfoDataTool.SaveNewCard();
        for (int i = 0, imax = m_AllCardList.Count; i < imax; i++)
        {
            CardInBagItem tItem = m_AllCardList[i];
            // Only the first entry whose Slot equals oldSlot is removed; breaking right after
            // Remove keeps the loop index valid.
            if (tItem.Slot == oldSlot)
            {
                m_AllCardList.Remove(tItem);
                // Destroy takes effect at the end of the frame, so unparenting first keeps the
                // entry out of the Reposition below.
                tItem.gameObject.transform.parent = null;
                Destroy(tItem.gameObject);
                break;
            }
        }
        // If newSlot holds a card, it is added as an owned entry, which does nothing for
        // fragments.
        if (PlayerInfomation.Instance.CardData.ContainsKey((int)newSlot))
        {
            CreateSingleDemonsCaptured(PlayerInfomation.Instance.CardData[(int)newSlot]);
        }
        AllResponitionGrid();
        if (PlayerInfomation.Instance.CardData.ContainsKey((int)newSlot))
        {
            StartCoroutine(NewCard(PlayerInfomation.Instance.CardData[(int)newSlot].ID));
        }
    }
    IEnumerator NewCard(int RewardId)
    {
        // Waits one frame before checking PlayerInfoDataTool.NewList.
        yield return null;

        if (PlayerInfoDataTool.NewList.ContainsKey(RewardId))
        {
            CameraTool.Lock(true);
            m_CameraLocked = true;
            yield return new WaitForSeconds(1.0f);
            Panel_Top.Instance.Hide(0);
            // Hides the material bag panel when it exists, otherwise the card collection panel.
            if (Panel_MaterialBag.Instance != null)
            { 
                Panel_MaterialBag.Instance.Hide(0);
            }
            else
            {
                Panel_CardCollection.Instance.Hide(0);
            }
            PanelManagerCtrl.ShowDialog("NewCard_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").
                Set(RewardId, "Panel_CardCollection", true);
            // Resets the old-card snapshot after the dialog is set up, then releases the lock.
            PlayerInfoDataTool.SaveOldCard();
            CameraTool.Lock(false);
            m_CameraLocked = false;
        }
    }

    public void OpenFindFragment(int tId)
    {
        StartCoroutine(OpenFindFragmentCoroutine(tId));
    }

    /// <summary>
    /// After 0.1 seconds, triggers the first not-yet-owned entry whose FragmentID matches; no match
    /// does nothing.
    /// </summary>
    IEnumerator OpenFindFragmentCoroutine(int tId)
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < m_AllCardList.Count; i++)
        {
            if (tId == m_AllCardList[i].FragmentID)
            {
                m_AllCardList[i].CardInBagItemDelegate();
                break;
            }
        }
    }

}
