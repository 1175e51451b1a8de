/*
 * Lists the card-set bonuses for a team of cards. Set copies the card list and builds two lists:
 * bonuses the team already reaches, from CheckStumbles, and bonuses any of its cards take part in,
 * from CheckMayStumbles, minus those already reached. One table item is created per distinct set
 * ID, first the reached ones, then the possible ones unless the two-argument Set was used. The
 * static check methods resolve the cards through PlayerInfoDataTool and then match every team
 * entry against every set in DataManager's card-set effect table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Panel_SutbelCom : MonoBehaviour
{
    [SerializeField]
    private SutmbelItem mPrefab;
    [SerializeField]
    private NGUITable m_Table;

    [SerializeField]
    private XUIButton m_CloseBtn;

    /// <summary>
    /// Holds a copy of the caller's list; Set clears and refills it, so later changes to the
    /// caller's list are not seen here.
    /// </summary>
    List<int> m_CardList = new List<int>();

    List<StumblelKeyValue> m_AlreadyList = new List<StumblelKeyValue>();
    List<StumblelKeyValue> m_CanList = new List<StumblelKeyValue>();
    /// <summary>
    /// Cleared by the two-argument Set, which hides the sets the team does not yet reach.
    /// </summary>
    bool showMaybe = true;

    void Start()
    {
        // The menu's close-dialog event and the close button lead to the same destroy; the event
        // handler is removed again in OnDestroy.
        MenuObject.Instance.onCloseDlg += CloseDelegate;
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onCloseDlg -= CloseDelegate;
    }

    private void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    void InitInfo()
    {
        // Order matters: the possible list filters against the reached list, so the reached list
        // has to be built first.
        InitInfoCheckAlreadyData();
        InitInfoCheckCanData();
        InitInfoCreateItem();
        m_Table.Reposition();
    }

    void InitInfoCheckAlreadyData()
    {
        m_AlreadyList.Clear();

        // An _AddNum of 0 means only the tiers the cards already satisfy are returned.
        m_AlreadyList = CheckStumbles(m_CardList, 0);
    }

    void InitInfoCheckCanData()
    {
        List<StumblelKeyValue> idx = CheckMayStumbles(m_CardList);

        // Walks backwards, so m_CanList receives these entries in reverse order of
        // CheckMayStumbles' result.
        for (int i = idx.Count - 1; i >= 0; i--)
        {
            if (false == m_AlreadyList.Contains(idx[i]))
            {
                m_CanList.Add(idx[i]);
            }
        }
    }

    void InitInfoCreateItem()
    {
        Dictionary<int, int> tAlreadyDic = new Dictionary<int, int>();

        // Only the distinct set IDs decide which items are created, so a set reached at several
        // tiers yields a single item.
        for (int i = 0; i < m_AlreadyList.Count; i++)
        {
            int tKey = m_AlreadyList[i].SutbelID;
            if (false == tAlreadyDic.ContainsKey(tKey))
            {
                tAlreadyDic.Add(tKey, 1);
            }
            else
            {
                int tValue = tAlreadyDic[tKey];
                tAlreadyDic[tKey] = tValue + 1;
            }
        }

        foreach (KeyValuePair<int, int> t in tAlreadyDic)
        {
            GameObject tg = NGUITools.AddChild(m_Table.gameObject, mPrefab.gameObject);
            SutmbelItem ts = tg.GetComponent<SutmbelItem>();
            // true marks the item as a reached set; the possible sets below pass false.
            ts.Set(t.Key, m_CardList, true);
        }

        Dictionary<int, int> tCanDic = new Dictionary<int, int>();
        for (int i = 0; i < m_CanList.Count; i++)
        {
            int tKey = m_CanList[i].SutbelID;
            // A set already shown as reached is never shown a second time as possible.
            if (!tCanDic.ContainsKey(tKey) && !tAlreadyDic.ContainsKey(tKey))
            {
                tCanDic.Add(tKey, 1);
            }
        }

        if (showMaybe)
        {
            foreach (KeyValuePair<int, int> t in tCanDic)
            {
                int Key = t.Key;

                GameObject tg = NGUITools.AddChild(m_Table.gameObject, mPrefab.gameObject);
                SutmbelItem ts = tg.GetComponent<SutmbelItem>();
                ts.Set(Key, m_CardList, false);
            }
        }
        m_Table.Reposition();
    }

    private void CloseDelegate(GameObject _Obj)
    {
        CloseDelegate();
    }

    private void CloseDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    public void Set(List<int> _CardList)
    {
        m_CardList.Clear();
        m_CardList.AddRange(_CardList);
        InitInfo();
    }

    public void Set(List<int> _CardList, bool FLag)
    {
        showMaybe = false;
        m_CardList.Clear();
        m_CardList.AddRange(_CardList);
        InitInfo();
    }

    public static List<StumblelKeyValue> CheckStumbles(List<int> _CardList, int _AddNum)
    {
        // Converts the card list, groups it into per-entry card maps, then keeps the tiers reached
        // when _AddNum extra cards are counted on top of each entry's matches.
        List<int> tmylist = PlayerInfoDataTool.TeamRealdID(_CardList);

        Dictionary<int, Dictionary<int, int>> tMyCardComList = PlayerInfoDataTool.TeamComStumbles(tmylist);

        List<StumblelKeyValue> tmyStumble = FindMyStumbles(tMyCardComList, _AddNum);

        return tmyStumble;
    }

    public static List<StumblelKeyValue> CheckMayStumbles(List<int> _CardList)
    {
        List<int> tmylist = PlayerInfoDataTool.TeamRealdID(_CardList);

        Dictionary<int, Dictionary<int, int>> tMyCardComList = PlayerInfoDataTool.TeamComStumbles(tmylist);

        List<StumblelKeyValue> tmyStumble = FindMayBeMyStumbles(tMyCardComList);

        return tmyStumble;
    }

    public static List<StumblelKeyValue> FindMayBeMyStumbles(Dictionary<int, Dictionary<int, int>> _MyCardComList)
    {
        // Used only as a set of tier keys; the values stay 0.
        Dictionary<StumblelKeyValue, int> kstumbles = new Dictionary<StumblelKeyValue, int>();

        Dictionary<int, CardSetEffectData> pCardSetEffect = DataManager.Instance.CardSetEffectData;
        foreach (KeyValuePair<int, Dictionary<int, int>> ptc in _MyCardComList)
        {
            foreach (KeyValuePair<int, CardSetEffectData> kti in pCardSetEffect)
            {
                int tSutsumbID = kti.Key;
                CardSetEffectData tSE = kti.Value;
                int iNum = 0;
                foreach (KeyValuePair<int, int> t in ptc.Value)
                {
                    int tCardPackID = t.Value;
                    // Counts how many of this entry's cards belong to the set's card list.
                    if (kti.Value.Cards.Contains(tCardPackID))
                    {
                        iNum++;
                    }
                }

                foreach (KeyValuePair<int, CardSetEffect> t in tSE.Effects)
                {
                    int tSn = t.Key;
                    CardSetEffect tSsb = t.Value;
                    // Unlike FindMyStumbles there is no tier threshold. One matching card is
                    // enough to list every effect of the set whose type is non-zero.
                    if (tSsb.type != 0 && iNum > 0)
                    {
                        // Effect keys are piece counts and the stored tier is that count minus 2,
                        // so a 2-card effect becomes tier 0 and a 4-card effect tier 2.
                        StumblelKeyValue tstu = new StumblelKeyValue(tSutsumbID, tSn - 2);
                        if (!kstumbles.ContainsKey(tstu))
                        {
                            kstumbles.Add(tstu, 0);
                        }
                    }
                }
            }
        }
        return new List<StumblelKeyValue>(kstumbles.Keys);
    }

    public static List<StumblelKeyValue> FindMyStumbles(Dictionary<int, Dictionary<int, int>> _MyCardComList, int _AddNum)
    {
        Dictionary<StumblelKeyValue, int> kstumbles = new Dictionary<StumblelKeyValue, int>();

        Dictionary<int, CardSetEffectData> pCardSetEffect = DataManager.Instance.CardSetEffectData;
        foreach (KeyValuePair<int, Dictionary<int, int>> ptc in _MyCardComList)
        {
            foreach (KeyValuePair<int, CardSetEffectData> kti in pCardSetEffect)
            {
                int tSutsumbID = kti.Key;
                CardSetEffectData tSE = kti.Value;
                int iNum = 0;
                foreach (KeyValuePair<int, int> t in ptc.Value)
                {
                    int tCardPackID = t.Value;
                    if (kti.Value.Cards.Contains(tCardPackID))
                    {
                        iNum++;
                    }
                }

                foreach (KeyValuePair<int, CardSetEffect> t in tSE.Effects)
                {
                    int tSn = t.Key;
                    CardSetEffect tSsb = t.Value;
                    // Example: a set with effects keyed 2, 3 and 4 and three matching cards gives
                    // tiers 0 and 1 with _AddNum 0. With _AddNum 1 it gives all three tiers, 0 to
                    // 2.
                    if (tSsb.type != 0 && iNum + _AddNum >= tSn)
                    {
                        StumblelKeyValue tstu = new StumblelKeyValue(tSutsumbID, tSn - 2);
                        if (!kstumbles.ContainsKey(tstu))
                        {
                            kstumbles.Add(tstu, 0);
                        }
                    }
                }
            }
        }
        return new List<StumblelKeyValue>(kstumbles.Keys);
    }
}
