/*
 * Shows one editable team of cards. It keeps its own copy of a DeckInfo, whose CardSlot maps a
 * slot index to a CardInfo, and mirrors that copy onto the holder list, a power label and a
 * TeamSutbelVFXItem. AddCard and RemoveCard rebuild CardSlot so that the cards fill slots 0..n-1
 * in ascending AttackRangeReal order, then refresh the holders and the power. Clicking a holder
 * removes its card and raises onHideSelect. After each change, MenuObject.Instance.On_AddTeamCard
 * is called, and onShowSutbelBtn reports whether PlayerInfoDataTool.CheckStumbles found any
 * entries for the team's card IDs.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamItem : MonoBehaviour
{
    [SerializeField]
    NGUILabel m_TeamPower;

    [SerializeField]
    TeamSutbelVFXItem m_TeamSutbelVFXItem;

    public delegate void HideSelect(CardInfo pCardInfo);
    public event HideSelect onHideSelect;

    public delegate void ShowSutbelBtn(bool _Flag);
    public event ShowSutbelBtn onShowSutbelBtn;

    [SerializeField]
    List<TeamCardHolder_New> m_CardList = new List<TeamCardHolder_New>();

    /// <summary>
    /// Working copy that the holders display; CardSlot keys are expected to match positions in
    /// m_CardList.
    /// </summary>
    public DeckInfo m_DeckInfo = new DeckInfo();

    void Start()
    {
        // Registers the click handlers once, independently of when Set or Reset supplies a deck.
        InitCardDelegate();
    }
#region 内部调用函数
    /// <summary>
    /// 拷贝信息
    /// </summary>
    void CopyInfo(DeckInfo pDeckInfo)
    {
        // Copies the entries key by key into this object's own dictionary, so slot indices are
        // kept and later Clear/Add calls act only on the local copy.
        m_DeckInfo.ID = pDeckInfo.ID;
        m_DeckInfo.LeaderTeamSlot = pDeckInfo.LeaderTeamSlot;

        m_DeckInfo.CardSlot.Clear();
        foreach (KeyValuePair<int, CardInfo> pair in pDeckInfo.CardSlot)
        {
            int key = pair.Key;
            var cardInfo = pair.Value;
            m_DeckInfo.CardSlot.Add(key, cardInfo);
        }
    }
     
    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        // Order matters: holders are filled before the power is summed, and the stumble callback
        // and menu notification come last.
        InitTeamInfo();
        InitTeamPower();
        OnShowSutbelBtn();
        MenuObject.Instance.On_AddTeamCard();
    }

    void InitCardDelegate()
    {
        for (int i = 0; i < m_CardList.Count; ++i)
        {
            // Holders without an XUIButton get no click handler and cannot be unequipped by
            // clicking.
            XUIButton XBtn = m_CardList[i].GetComponent<XUIButton>();
            if (XBtn == null)
                continue;
            XBtn.AddClickDelegate(UnEquipmentDelegate);
        }
    }
    void InitTeamPower()
    {
        if (m_TeamPower != null)
        {
            m_TeamPower.text = string.Format(StringLoc.Loc("UI_CardTeamPower"), GetTeamPower());
        }
    }
    int GetTeamPower()
    {
        // Sums Power over slots 0..holder count-1, so CardSlot keys beyond the holder count are
        // ignored; for example, cards in slots 0 and 2 with power 100 and 250 give 350.
        int Power = 0;
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (m_DeckInfo.GetCard(i) != null)
                Power += m_DeckInfo.GetCard(i).Power;
        }
        return Power;
    }

    void InitTeamInfo()
    {
        // Every holder is rewritten: filled slots get the card and the deck ID, and the rest are
        // emptied.
        for (int i = 0; i < m_CardList.Count; ++i)
        {
            if (m_DeckInfo.GetCard(i) != null)
            {
                m_CardList[i].Set(m_DeckInfo.ID, m_DeckInfo.GetCard(i));
            }
            else
            {
                m_CardList[i].MakeEmpty();
            }
        }
        if (m_TeamSutbelVFXItem != null)
        {
            m_TeamSutbelVFXItem.Set(m_DeckInfo);
        }
    }
    void UpdateTeamInfo()
    {
        // Unlike InitTeamInfo, this only re-Sets a holder when its shown card differs by bagSlot
        // or BagID, so holders whose card did not move keep their current state.
        for (int i = 0; i < m_CardList.Count; ++i)
        {
            if (m_DeckInfo.GetCard(i) != null)
            {
                if (m_CardList[i].Card != null 
                    && m_DeckInfo.GetCard(i).bagSlot == m_CardList[i].Card.Info.bagSlot 
                    && m_DeckInfo.GetCard(i).BagID == m_CardList[i].Card.Info.BagID)
                {

                }
                else
                {
                    m_CardList[i].Set(m_DeckInfo.ID, m_DeckInfo.GetCard(i));
                }
            }
            else
            {
                m_CardList[i].MakeEmpty();
            }
        }
    }
    void UnEquipmentDelegate(GameObject gObj)
    {
        // The click comes from a holder's XUIButton, so the clicked object is expected to carry
        // the holder component.
        TeamCardHolder_New holder = gObj.GetComponent<TeamCardHolder_New>();
        if (holder == null)
            return;
        if (holder.Card == null || holder.Card.Info == null)
            return;
        // The info is captured before RemoveCard refreshes the holders, so the event receives the
        // removed card.
        CardInfo cInfo = holder.Card.Info;
        RemoveCard(holder.Card.Info);
        if (onHideSelect != null)
        {
            onHideSelect(cInfo);
        }
        MenuObject.Instance.On_AddTeamCard();

        Debug.LogError("1");
    }

    /// <summary>
    /// 队伍是否满了
    /// </summary>
    /// <returns>The full.</returns>
    bool IsTeamFull()
    {
        // The team counts as full once the number of filled slots reaches the number of holders.
        if (m_DeckInfo.CardSlot.Count >= m_CardList.Count)
        {
            return true;
        }
        return false;
    }

    #endregion

    #region 外部调用函数

    /// <summary>
    /// 重置队伍信息
    /// </summary>
    public void Reset(DeckInfo pDeckInfo)
    {
        CopyInfo(pDeckInfo);
        InitTeamInfo();
        InitTeamPower();
        MenuObject.Instance.On_AddTeamCard();
    }

    public void AddCard(CardInfo _CardInfo)
    {
        if (IsTeamFull())
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tCardTeamFull"),null);
            return;
        }
      
        // Collects the cards in slot order, reading only keys within the holder count.
        List<CardInfo> cardList = new List<CardInfo>();
        
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (m_DeckInfo.CardSlot.ContainsKey(i))
            {
                cardList.Add(m_DeckInfo.CardSlot[i]);
            }
        }
        // Worked example: existing ranges 3, 1, 5 sort to 1, 3, 5; a new card with range 3 goes
        // before the first larger range (5), giving 1, 3, 3, 5. An equal range therefore lands
        // after the existing cards, and the card goes to the end if no range is larger.
        SortAttackRange(cardList);
        bool haveLarge = false;
        for (int i = 0, imax = cardList.Count; i < imax; i++)
        {
            int mCardRangeRel = cardList[i].AttackRangeReal;
            if (_CardInfo.AttackRangeReal < mCardRangeRel)
            {
                cardList.Insert(i, _CardInfo);
                haveLarge = true;
                break;
            }
        }
        if (!haveLarge)
        {
            cardList.Add(_CardInfo);
        }
        
        
        // Renumbers the slots from 0, so the deck always stays contiguous and ordered by range.
        m_DeckInfo.CardSlot.Clear();
        for (int i = 0; i < cardList.Count; i++)
        {
            m_DeckInfo.CardSlot.Add(i, cardList[i]);
        }
        UpdateTeamInfo();
        InitTeamPower();

        if(m_TeamSutbelVFXItem != null)
        {
            m_TeamSutbelVFXItem.Set(m_DeckInfo);
        }
        OnShowSutbelBtn();
        MenuObject.Instance.On_AddTeamCard();
    }

    /// <summary>
    /// Matches by bagSlot and BagID and removes only the first matching slot; if nothing matches,
    /// the deck is still compacted and refreshed.
    /// </summary>
    public void RemoveCard(CardInfo _CardInfo)
    {
     
        for (int i = 0; i < m_CardList.Count; ++i)
        {
            if (m_DeckInfo.GetCard(i) != null &&
                m_DeckInfo.GetCard(i).bagSlot == _CardInfo.bagSlot &&
                m_DeckInfo.GetCard(i).BagID == _CardInfo.BagID)
            {
                m_DeckInfo.CardSlot.Remove(i);
                break;
            }
        }

        // Compaction example: after B is removed from {0:A, 1:B, 2:C}, the result {0:A, 2:C}
        // becomes {0:A, 1:C}.
        List<CardInfo> cardList = new List<CardInfo>();
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if (m_DeckInfo.CardSlot.ContainsKey(i))
            {
                cardList.Add(m_DeckInfo.CardSlot[i]);
            }
        }

        m_DeckInfo.CardSlot.Clear();
        for (int i = 0; i < cardList.Count; i++)
        {
            m_DeckInfo.CardSlot.Add(i, cardList[i]);
        }

        UpdateTeamInfo();
        InitTeamPower();

        if (m_TeamSutbelVFXItem != null)
        {
            m_TeamSutbelVFXItem.Set(m_DeckInfo);
        }
        OnShowSutbelBtn();
        MenuObject.Instance.On_AddTeamCard(); 
    }
    public void Set(DeckInfo pDeckInfo)
    {
        CopyInfo(pDeckInfo);
        Init();
    }

    public bool IsAddCard()
    {
        // Returns false only when the count equals the holder count exactly.
        if (m_DeckInfo.CardSlot.Count == m_CardList.Count)
        {
            return false;
        }
        return true;
    }
 
    /// <summary>
    /// Bubble sort in ascending AttackRangeReal order. The strict comparison leaves equal ranges in
    /// their original order, and lists with fewer than two cards are not touched.
    /// </summary>
    void SortAttackRange(List<CardInfo> _CardList)
    {
        CardInfo midCard = null;
        for (int i = _CardList.Count - 1; i > 0; i--)
        {
            for (int j = 0; j < i; j++)
            {
                if (_CardList[j + 1].AttackRangeReal < _CardList[j].AttackRangeReal)
                {
                    midCard = _CardList[j];
                    _CardList[j] = _CardList[j + 1];
                    _CardList[j + 1] = midCard;
                }
            }
        }
    }
    /// <summary>
    /// 检查是否已经存在此卡
    /// </summary>
    /// <param name="_Info"></param>
    /// <returns></returns>
    public bool CheckSomeCardID(CardInfo _Info)
    {
        // Reads the holders rather than m_DeckInfo and compares the IDs that CardTool.CardRealID
        // gives.
        for (int i = 0; i < m_CardList.Count; i++)
        {
            TeamCardHolder_New tCardInfo = m_CardList[i];
            if (tCardInfo.Card != null)
            {
                if(CardTool.CardRealID(_Info) == CardTool.CardRealID(tCardInfo.Card.Info))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 是否包含借用卡
    /// </summary>
    /// <returns></returns>
    public bool Check_EmployCardHave()
    {
        for (int i = 0; i < m_CardList.Count; i++)
        {
            TeamCardHolder_New tCardInfo = m_CardList[i];
            if (tCardInfo.Card != null)
            {
                // Any holder card with a PlayerID above zero makes the result true.
                if(tCardInfo.Card.Info.PlayerID > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 是否上满卡片
    /// </summary>
    /// <returns></returns>
    public bool IsFullCard()
    {
        // Checks the holders' Card instead of CardSlot, so an empty holder list returns true.
        for (int i = 0; i < m_CardList.Count; i++)
        {
            TeamCardHolder_New tCardInfo = m_CardList[i];
            if (tCardInfo.Card == null)
            {
               return false;
            }
        }
        return true;
    }

    public List<CardInfo> GetCardInfo()
    {
        // Returns the infos in holder order and skips empty holders.
        List<CardInfo> cardList = new List<CardInfo>();
        for (int i = 0; i < m_CardList.Count; i++)
        {
            TeamCardHolder_New tCardInfo = m_CardList[i];
            if (tCardInfo.Card != null)
            {
                cardList.Add(tCardInfo.Card.Info);
            }
        }
        return cardList;
    }

    public List<int> GetCardIDList()
    {
        List<int> cardList = new List<int>();
        // Loops over GameEnum.TeamMaxNum slots rather than the holder count and skips empty slots,
        // so the list holds only present card IDs.
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            if (m_DeckInfo.GetCard(i) != null)
            {
                cardList.Add(m_DeckInfo.GetCard(i).ID);
            }
        }
        return cardList;
    }

    /// <summary>
    /// 各回调
    /// </summary>
    void OnShowSutbelBtn()
    {
        // The stumble query only runs when something is subscribed; the value sent is true when
        // CheckStumbles returns at least one entry.
        if (onShowSutbelBtn != null)
        {
            List<int> ids = GetCardIDList();
            Dictionary<int, int> stubles = PlayerInfoDataTool.CheckStumbles(ids, false, 1);
            onShowSutbelBtn(stubles.Count == 0 ? false : true);
        }
    }

    /// <summary>
    /// Uses the same query as OnShowSutbelBtn but returns the entry count instead of raising the
    /// event.
    /// </summary>
    public int GetStumblesNum()
    {
        List<int> ids = GetCardIDList();
        Dictionary<int, int> stubles = PlayerInfoDataTool.CheckStumbles(ids, false, 1);
        return stubles.Count;
    }
    #endregion
}
