/*
 * Wraps a Cardholder for one team slot, passing card data through and showing or hiding the leader
 * marker.
 */
using UnityEngine;

public class TeamCardHolder_New : MonoBehaviour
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
    /// Only stores the team ID and passes the card on; the leader marker keeps its current state
    /// until SetLeader or MakeEmpty is called.
    /// </summary>
    public void Set(int pTeamID, CardInfo _CardInfo)
    {
        m_TeamID = pTeamID;
        m_Holder.Set(_CardInfo);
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
    /// Hides the marker first, then shows it only if the deck for m_TeamID flags TeamSlot as the
    /// leader. Unlike the Cardholder version, it does not check that the deck exists.
    /// </summary>
    void UpdateLeaderIcon()
    {
        NGUITools.SetActive(m_LeaderObj, false);
        DeckInfo tDeck = PlayerInfomation.Instance.DeckData[m_TeamID];
        NGUITools.SetActive(m_LeaderObj, tDeck.IsLeaderCard(TeamSlot));
    }
}
