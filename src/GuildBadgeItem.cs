using UnityEngine;

/// <summary>
/// A guild badge, numbered 1 to 16; the badge picker marks the chosen one through UpdateState.
/// </summary>
public class GuildBadgeItem : MonoBehaviour
{
    [SerializeField]
    private NGUISprite m_Icon;
    [SerializeField]
    private GameObject m_SelectObj;

    private int m_BadgeNum;
    private bool m_IsSelected;

    public int BadgeNum
    {
        get { return m_BadgeNum; }
    }

    public bool isSelected
    {
        get { return m_IsSelected; }
    }

    public void Set(int badgeNum)
    {
        m_BadgeNum = badgeNum;
        m_Icon.spriteName = string.Format("GuildBadge{0:00}", badgeNum);
    }

    public void UpdateState(bool selected)
    {
        m_IsSelected = selected;
        NGUITools.SetActive(m_SelectObj, selected);
    }
}
