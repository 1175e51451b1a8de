/*
 * Page indicator: Set highlights the icon for a 1-based page, dims the rest, and chooses the left
 * and right arrow sprites by whether a previous or next page exists. PageMin is fixed at 1 in
 * Awake, while PageMax is re-read as the icon count on every call.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamIndexIcon : MonoBehaviour {
    [SerializeField]
    NGUISprite m_LeftDirection;
    [SerializeField]
    NGUISprite m_RightDirection;
    [SerializeField]
    List<NGUISprite> m_IconList;
    [SerializeField]
    public string m_CanSprite;
    [SerializeField]
    public string m_NoCanSprite;
    [SerializeField]
    NGUIGrid m_Grid;
    int PageMin;
    int PageMax;
    void Awake()
    {
        PageMin = 1;
    }
	void Start () {
	
	}
    void InitPosition()
    {
        if (m_Grid == null)
            return;
    }

    void SetDirection(int iIndex)
    {
        PageMax = m_IconList.Count;
        // With 3 icons, page 1 gives a dim left and lit right arrow, page 2 lights both, and page
        // 3 lights only the left. With one icon, both arrows are dim.
        if (iIndex <= PageMin && m_LeftDirection != null)//上一个
        {
            m_LeftDirection.spriteName = m_NoCanSprite;
        }
        else if (iIndex > PageMin && iIndex <= PageMax && m_LeftDirection != null)
        {
            m_LeftDirection.spriteName = m_CanSprite;
        }

        if (iIndex >= PageMax && m_RightDirection != null)//下一个
        {
            m_RightDirection.spriteName = m_NoCanSprite;
        }
        else if (iIndex >= PageMin && iIndex < PageMax && PageMax != 1 && m_RightDirection != null)
        {
            m_RightDirection.spriteName = m_CanSprite;
        }
    }

    public void Set(int iIndex)
    {
        // The page is 1-based while the list is 0-based, so a page of 0 or beyond the count dims
        // every icon.
        int index = iIndex - 1;
        for (int i = 0, max = m_IconList.Count; i < max; i++)
        {
            NGUISprite sp = m_IconList[i];
            if (i == index)
            {
                sp.color = new Color(1f, 1f, 1f);
            }
            else
            {
                sp.color = new Color(0.5f, 0.5f, 0.5f);
            }
        }

        SetDirection(iIndex);
    }

    public void Set(int iIndex, int Num)
    {
        int index = iIndex - 1;
        for (int i = 0, max = m_IconList.Count; i < max; i++)
        {
            NGUISprite sp = m_IconList[i];
            if (i == index)
            {
                sp.color = new Color(1f, 1f, 1f);
            }
            else
            {
                sp.color = new Color(0.5f, 0.5f, 0.5f);
            }
        }

        // Icons from index Num upward are hidden and removed from the list for good, which lowers
        // PageMax. For example, 5 icons with Num 3 loses indices 4 and 3.
        for(int i = m_IconList.Count - 1; i >= Num; i--)
        {
            NGUITools.SetActive(m_IconList[i].gameObject, false);
            m_IconList.RemoveAt(i);
        }

        SetDirection(iIndex);
    }

    public void UpdateNum(int pNum)
    {

        // Only toggles visibility and keeps the list size, so PageMax, and with it the arrows,
        // still count hidden icons.
        for (int i = 0 , max = m_IconList.Count; i < max; i++)
        {
            if (i < pNum)
            {
                m_IconList[i].gameObject.SetActive(true);
            }
            else
            {
                m_IconList[i].gameObject.SetActive(false);
            }
            
        }
    }
}
