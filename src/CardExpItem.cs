using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level and experience bar of the card being levelled up. Set previews the experience the chosen
/// material items would add (each item's IntParam in the item table); PlayAnimation runs the bar up
/// to the card's new state after the server has applied the level-up.
/// </summary>
public class CardExpItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_LevelLab;
    [SerializeField]
    private NGUILabel m_ExpLab;
    [SerializeField]
    private NGUISlider m_ExpSlider;
    [SerializeField]
    private NGUISlider m_AddExpSlider;
    [SerializeField]
    private NGUILabel m_AddExpLab;

    // What the bar shows now, where PlayAnimation starts from.
    private int m_ShownLevel;
    private int m_ShownExp;

    /// <summary>
    /// Experience the materials passed to the last Set would add.
    /// </summary>
    public int ClientAddTotalExp { get; private set; }

    public void Set(CardInfo info, List<int> materialIDs)
    {
        StopAllCoroutines();
        ClientAddTotalExp = 0;
        foreach (int id in materialIDs)
        {
            if (DataManager.Instance.ItemData.ContainsKey(id))
            {
                ClientAddTotalExp += DataManager.Instance.ItemData[id].IntParam;
            }
        }
        ShowExp(info.Level, info.EXP);
        int need = NeedExp(info.Level);
        m_AddExpSlider.sliderValue = need > 0 ? Mathf.Clamp01((float)(info.EXP + ClientAddTotalExp) / need) : 1f;
        m_AddExpLab.text = ClientAddTotalExp > 0 ? string.Format("+{0}", ClientAddTotalExp) : string.Empty;
    }

    /// <summary>
    /// Fills the bar over time seconds from the state before the level-up (the last Set) by
    /// totalExp, wrapping at each level, and ends on newInfo's level and experience.
    /// </summary>
    public void PlayAnimation(CardInfo newInfo, float time, int totalExp)
    {
        StopAllCoroutines();
        StartCoroutine(AnimationCoroutine(newInfo, time, totalExp));
    }

    IEnumerator AnimationCoroutine(CardInfo newInfo, float time, int totalExp)
    {
        m_AddExpLab.text = string.Empty;
        int level = m_ShownLevel;
        int exp = m_ShownExp;
        float shown = 0;
        while (shown < totalExp && time > 0)
        {
            int step = (int)(totalExp * Time.deltaTime / time);
            shown += step > 0 ? step : 1;
            int gained = Mathf.Min((int)shown, totalExp);
            int showLevel = level;
            int showExp = exp + gained;
            // Each full bar is one level, e.g. 80/100 plus 50 shows level + 1 at 30/125.
            while (NeedExp(showLevel) > 0 && showExp >= NeedExp(showLevel) && showLevel < newInfo.Level)
            {
                showExp -= NeedExp(showLevel);
                showLevel++;
            }
            ShowExp(showLevel, showExp);
            m_AddExpSlider.sliderValue = m_ExpSlider.sliderValue;
            yield return null;
        }
        ShowExp(newInfo.Level, newInfo.EXP);
        m_AddExpSlider.sliderValue = m_ExpSlider.sliderValue;
    }

    private void ShowExp(int level, int exp)
    {
        m_ShownLevel = level;
        m_ShownExp = exp;
        int need = NeedExp(level);
        m_LevelLab.text = string.Format(StringLoc.Loc("UI_CardItem_Level"), level);
        m_ExpLab.text = string.Format("{0}/{1}", exp, need);
        m_ExpSlider.sliderValue = need > 0 ? Mathf.Clamp01((float)exp / need) : 1f;
    }

    /// <summary>
    /// Experience to the next level; 0 at a level the table doesn't list (the top level).
    /// </summary>
    private static int NeedExp(int level)
    {
        int need;
        return DataManager.Instance.ExpData.TryGetValue(level, out need) ? need : 0;
    }
}
