using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list of the player's saved teams (decks 1 to 4); tapping a team hands its deck to
/// onClickTeamBtn.
/// </summary>
public class HomeCardTeamListItem : MonoBehaviour
{
    /// <summary>
    /// Row i shows deck i + 1 and m_TeamBtnList[i] is its button.
    /// </summary>
    [SerializeField]
    List<TeamItem01> m_TeamItemList = new List<TeamItem01>();

    [SerializeField]
    List<XUIButton> m_TeamBtnList = new List<XUIButton>();

    [SerializeField]
    NGUIGrid m_Grid;

    public event System.Action<DeckInfo> onClickTeamBtn;

    void Start()
    {
        for (int i = 0; i < m_TeamBtnList.Count; i++)
        {
            m_TeamBtnList[i].AddClickDelegate(TeamBtnDelegate);
        }
        InitTeamList();
    }

    void InitTeamList()
    {
        for (int i = 0; i < m_TeamItemList.Count; i++)
        {
            int deckID = i + 1;
            if (PlayerInfomation.Instance.DeckData.ContainsKey(deckID))
            {
                NGUITools.SetActive(m_TeamItemList[i].gameObject, true);
                m_TeamItemList[i].Set(PlayerInfomation.Instance.DeckData[deckID]);
            }
            else
            {
                NGUITools.SetActive(m_TeamItemList[i].gameObject, false);
            }
        }
        if (m_Grid != null)
        {
            m_Grid.Reposition();
        }
    }

    void TeamBtnDelegate(GameObject gObj)
    {
        int index = m_TeamBtnList.IndexOf(gObj.GetComponent<XUIButton>());
        if (index < 0 || index >= m_TeamItemList.Count)
        {
            return;
        }
        int deckID = index + 1;
        if (onClickTeamBtn != null && PlayerInfomation.Instance.DeckData.ContainsKey(deckID))
        {
            onClickTeamBtn(PlayerInfomation.Instance.DeckData[deckID]);
        }
    }

    /// <summary>
    /// Refreshes the row showing this deck after the deck changed.
    /// </summary>
    public void SetTeamInfoIndex(DeckInfo pDeckInfo)
    {
        int index = pDeckInfo.ID - 1;
        if (index >= 0 && index < m_TeamItemList.Count)
        {
            NGUITools.SetActive(m_TeamItemList[index].gameObject, true);
            m_TeamItemList[index].Set(pDeckInfo);
        }
    }

    /// <summary>
    /// The rows mark cards the given mode cannot use; TeamItem01 reads the type when it is next
    /// set, so the rows are set again here.
    /// </summary>
    public void SetTeamItemType(TeamItem_Type pType)
    {
        for (int i = 0; i < m_TeamItemList.Count; i++)
        {
            m_TeamItemList[i].SetType(pType);
        }
        InitTeamList();
    }
}
