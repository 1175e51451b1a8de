/*
 * Holds one team slot's card and keeps its leader marker in line with the player's deck data.
 */
using UnityEngine;

public class TeamCardholder : MonoBehaviour
{
    [SerializeField]
    GameObject m_LeaderObj = null;

    [SerializeField]
    Cardholder m_Holder;
    
    public int TeamSlot = 0;
    int m_TeamID = 0;


    public CardItem Card
    {
        get { return m_Holder.Card; }
    }
    public Cardholder Holder
    {
        get { return m_Holder; }
    }
    void Start()
    {
        
    }
    /// <summary>
    /// Unlike the plain setter, this refreshes the leader marker right after setting the card, so
    /// m_TeamID must be set first.
    /// </summary>
    public void Set(int pTeamID, CardInfo cCardInfo)
    {
        m_TeamID = pTeamID;
        m_Holder.Set(cCardInfo);
        UpdateLeaderIcon();
    }

    public void SetLeader(bool flag)
    {
        NGUITools.SetActive(m_LeaderObj, flag);
    }

    public void MakeEmpty()
    {
        m_Holder.MakeEmpty();
        NGUITools.SetActive(m_LeaderObj, false);
    }
    /// <summary>
    /// The marker is hidden up front and stays hidden when no deck exists for m_TeamID. Otherwise
    /// it shows only if TeamSlot is the deck's leader.
    /// </summary>
    public void UpdateLeaderIcon()
    {
        NGUITools.SetActive(m_LeaderObj, false);

        if (!PlayerInfomation.Instance.DeckData.ContainsKey(m_TeamID))
            return;

        DeckInfo tDeck = PlayerInfomation.Instance.DeckData[m_TeamID];
        NGUITools.SetActive(m_LeaderObj, tDeck.IsLeaderCard(TeamSlot));
    }


}
