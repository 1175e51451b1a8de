/*
 * Highlights the team slots whose cards belong to sets that PlayerInfoDataTool.CheckStumbles
 * returns, and shows a matching description and button. Set takes one card ID per effect object,
 * with 0 for empty, and CheckVFX activates the objects whose card's real ID is in a returned set's
 * Cards. It records 1 or 0 per slot in CacheData. While CheckFlag is set, Update periodically
 * hides objects whose world y is outside a fixed window and restores the rest from CacheData. The
 * button opens the SutmbelCom_Dlg dialog with the stored IDs.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamSutbelVFXItem : MonoBehaviour
{
    [SerializeField]
    List<GameObject> m_List;

    [SerializeField]
    NGUITable m_Table ;

    [SerializeField]
    NGUILabel m_SutbelLabel;

    [SerializeField]
    XUIButton m_StumbelBtn;

    /// <summary>
    /// Last ID list accepted by Set; the button handler reads it.
    /// </summary>
    List<int> IDList = new List<int>();

    public bool CheckFlag = false;

    /// <summary>
    /// Frame counter for Update. The pass runs when the counter exceeds FrameTime, then the counter
    /// resets to 0 and increments, so with FrameTime 10 the pass repeats every 11 frames.
    /// </summary>
    int currFrameTime  = 0;

    /// <summary>
    /// World-space y bounds: objects above 18 or below -10.2 are hidden.
    /// </summary>
    float offsetUpy  = 18;
    float offsetDowny = -10.2f;

    List<int> CacheData = new List<int>();

    int FrameTime = 10;

    public bool LineFeed = false;
    void Start()
    {
        if (m_StumbelBtn != null)
        {
            m_StumbelBtn.AddClickDelegate(StumbelBtnDelegate);
        }
    }
    void Update()
    {
        if (CheckFlag && IDList.Count != 0)
        {
            if (currFrameTime > FrameTime)
            {
                for (int i = 0; i < m_List.Count; i++)
                {
                    // An object outside the window is hidden regardless of CacheData.
                    if (m_List[i].transform.position.y > offsetUpy ||
                        m_List[i].transform.position.y < offsetDowny)
                    {
                        m_List[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        // Objects without a CacheData entry, for example when no set matched, are
                        // left as they are.
                        if (i < CacheData.Count)
                        {
                            if (CacheData[i] == 0)
                            {
                                m_List[i].gameObject.SetActive(false);
                            }
                            else if (CacheData[i] == 1)
                            {
                                m_List[i].gameObject.SetActive(true);
                            }
                        }
                    }
                }
                currFrameTime = 0;
            }
            currFrameTime++;
        }
    }
    public void Set(List<int> _CardIDList)
    {
        // A length mismatch hides everything, logs an error and leaves IDList unchanged.
        if (_CardIDList.Count != m_List.Count)
        {
            HideAll();
            LogManager.Log_Error("参数有错误");
            return;
        }
        IDList.Clear();
        IDList.AddRange(_CardIDList);
        CheckVFX(_CardIDList);
    }
    public void Set(DeckInfo _DeckInfo)
    {
        // Any exception while building the list or applying it is caught and logged.
        try
        {
            List<int> cardList = new List<int>();
            // The list has GameEnum.TeamMaxNum entries, so it is applied only when that equals the
            // number of effect objects.
            for (int i = 0; i < GameEnum.TeamMaxNum; i++)
            {
                if (_DeckInfo.GetCard(i) != null)
                {
                    cardList.Add(_DeckInfo.GetCard(i).ID);
                }
                else
                {
                    cardList.Add(0);
                }
            }
            Set(cardList);
        }
        catch (System.Exception)
        {
            Debug.LogError("TeamVFXItem");
        }
    }
    /// <summary>
    /// 检查是否激活特效
    /// </summary>
    /// <param name="_CardIDList"></param>
    void CheckVFX(List<int> _CardIDList)
    {
        // Resets the objects, the label and the button before each check, so slots from an earlier
        // team do not stay lit.
        HideAll();
        CacheData.Clear();
        // The returned keys are looked up as CardSetEffectData keys, and keys without data are
        // skipped.
        Dictionary<int, int> sutbleList = PlayerInfoDataTool.CheckStumbles(_CardIDList, true);
        if (sutbleList.Count == 0)
        {
            return;
        }
        if (m_StumbelBtn != null)
        {
            m_StumbelBtn.gameObject.SetActive(true);
        }
        foreach (KeyValuePair<int, int> item in sutbleList)
        {
            int key = item.Key;
            if (!DataManager.Instance.CardSetEffectData.ContainsKey(key))
            {
                continue;
            }
            CardSetEffectData datas = DataManager.Instance.CardSetEffectData[key];
            List<int> cards = datas.Cards;
            // CacheData holds one entry per effect object, set to 1 when any bonus highlights it.
            for (int i = 0; i < m_List.Count; i++)
            {
                // IDs absent from CardData, including 0 for empty slots, record 0.
                int CardID = _CardIDList[i];
                if (DataManager.Instance.CardData.ContainsKey(CardID))
                {
                    int CardReadlID = PlayerInfoDataTool.GetCardReadlID(CardID);
                    // Example: if set X contains slot 1's real ID and set Y does not, slot 1 gets
                    // 1 from X. Y's pass does not reset it, because 0 is only appended when the
                    // entry is missing.
                    if (cards.Contains(CardReadlID))
                    {
                        m_List[i].SetActive(true);
                        if (i < CacheData.Count) CacheData[i] = 1; else CacheData.Add(1);
                    }
                    else
                    {
                        if (i >= CacheData.Count) CacheData.Add(0);
                    }
                }
                else
                {
                    if (i >= CacheData.Count) CacheData.Add(0);
                }
            }
        }
    }

    void HideAll()
    {
        // Also clears the description through InitSutbleDes(-1, 0) and hides the button.
        for (int i = 0; i < m_List.Count; i++)
        {
            m_List[i].SetActive(false);
        }
        InitSutbleDes(-1, 0);
        if (m_StumbelBtn != null)
        {
            m_StumbelBtn.gameObject.SetActive(false);
        }
    }
    void InitSutbleDes(int _SutbelID, int _num)
    {
        // Without a label only the table is repositioned.
        if (m_SutbelLabel == null)
        {
            if (m_Table != null)
            {
                m_Table.Reposition();
            }
            return;
        }
        // An unknown ID clears the label text.
        if (!DataManager.Instance.CardSetEffectData.ContainsKey(_SutbelID))
        {
            m_SutbelLabel.text = string.Empty;

            if (m_Table != null)
            {
                m_Table.Reposition();
            }
            return;
        }
        CardSetEffectData datas = DataManager.Instance.CardSetEffectData[_SutbelID];
        // Uses the description at Effects index 2, or index 3 when _num is 1. When LineFeed is
        // false, a newline is put before the description.
        string desc = datas.Effects[2].desc;
        if (_num == 1)
        {
            desc = datas.Effects[3].desc;
        }
        if (!LineFeed)
        {
            m_SutbelLabel.text = string.Format(StringLoc.Loc("tStumbledDes"), "\n" + desc);
        }
        else
        {
            m_SutbelLabel.text = string.Format(StringLoc.Loc("tStumbledDes"),  desc);
        }

        if (m_Table != null)
        {
            m_Table.Reposition();
        }
    }
    public void SortLabel()
    {
        if (m_Table != null)
        {
            m_Table.Reposition();
        }
    }
    void StumbelBtnDelegate(GameObject _Obj)
    {
        // Uses the IDs from the last accepted Set, zeros included, with the same query arguments
        // as TeamItem's stumble check.
        List<int> ids = IDList;
        Dictionary<int, int> stubles = PlayerInfoDataTool.CheckStumbles( ids,false,1);
        if (stubles.Count == 0)
        {
            PanelManagerCtrl.ShowPopup( StringLoc.Loc("NoHaveConjoinpossibilities"),null);
            return;
        }
        PanelManagerCtrl.ShowDialog("SutmbelCom_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SutbelCom>("SutmbelCom_Dlg").Set(ids,false);
    }
    
}
