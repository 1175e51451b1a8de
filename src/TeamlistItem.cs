/*
 * Calling Set empties every TeamCardholder in m_TeamList through MakeEmpty and then calls
 * InitInfo.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamlistItem : MonoBehaviour
{
    [SerializeField]
    List<TeamCardholder> m_TeamList;

    [SerializeField]
    NGUILabel m_TeamPower;

    void Start()
    {
    }
    void Init()
    {

    }
    public void Set(List<CardInfo> pCardList, int pLeaderSlot, int TeamID)
    {
        Reset();
        InitInfo();
    }

    void Reset()
    {
        for (int i = 0; i < m_TeamList.Count; i++)
        {
            m_TeamList[i].MakeEmpty();
        }
    }
    void InitInfo()
    {

    }
}
