/*
 * On Start, fills a fixed list of slot holders from the player's deck for TeamID and lays out the
 * grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamCardListItem : MonoBehaviour {
    [SerializeField]
    NGUIGrid m_Grid;

    public int TeamID;

    [SerializeField]
    List<TeamCardholder> m_CardList = new List<TeamCardholder>();
	// Use this for initialization
	void Start () {
        InitTeamCardList();
	}

    void InitTeamCardList()
    {
        // If there is no deck for this team, the slots keep their prefab state and the grid is not
        // repositioned.
        if (!PlayerInfomation.Instance.DeckData.ContainsKey(TeamID))
            return;

        DeckInfo tInfo = PlayerInfomation.Instance.DeckData[TeamID];
        // Slot index i is matched to deck position i. Filled slots are shown and set, while empty
        // ones are cleared and then hidden, so the grid closes up the gaps.
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if(tInfo.GetCard(i) != null)
            {
                NGUITools.SetActive(m_CardList[i].gameObject, true);
                m_CardList[i].Set(TeamID, tInfo.GetCard(i));
            }
            else
            {
                m_CardList[i].MakeEmpty();
                NGUITools.SetActive(m_CardList[i].gameObject, false);
            }
        }
        m_Grid.Reposition();
    }
}
