using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Page dots under a horizontal list: one dot per page, the current page lit. Pages count from 0.
/// </summary>
public class IndexIconItem : MonoBehaviour
{
    [SerializeField]
    NGUIGrid m_Grid;

    [SerializeField]
    NGUISprite m_PrefabIcon;

    List<NGUISprite> m_IconList = new List<NGUISprite>();

    int m_Index = 0;

    public void Set(int iIndex)
    {
        m_Index = iIndex;
        for (int i = 0; i < m_IconList.Count; i++)
        {
            m_IconList[i].color = i == m_Index ? new Color(1f, 1f, 1f) : new Color(0.5f, 0.5f, 0.5f);
        }
    }

    /// <summary>
    /// Shows pNum dots, adding dots as needed; a page past the new count falls back to the last.
    /// </summary>
    public void UpdateMaxNum(int pNum)
    {
        while (m_IconList.Count < pNum)
        {
            GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_PrefabIcon.gameObject);
            obj.name = string.Format("{0:00}", m_IconList.Count);
            m_IconList.Add(obj.GetComponent<NGUISprite>());
        }
        for (int i = 0; i < m_IconList.Count; i++)
        {
            NGUITools.SetActive(m_IconList[i].gameObject, i < pNum);
        }
        m_Grid.Reposition();
        Set(Mathf.Clamp(m_Index, 0, Mathf.Max(pNum - 1, 0)));
    }
}
