/*
 * Wraps a Cardholder with a leader marker. Filling, emptying and refreshing all leave the marker
 * hidden, and Card and Holder expose the wrapped holder.
 */
using UnityEngine;

public class PVPTeamCardHolder : MonoBehaviour {
    [SerializeField]
    private GameObject m_LeaderObj;

    [SerializeField]
    private Cardholder m_Holder;

    public CardItem Card { get { return m_Holder.Card; } }
    public Cardholder Holder { get { return m_Holder; } }

    void Start() {
    }

    public void Set(CardInfo cCardInfo) {
        m_Holder.Set(cCardInfo);
        UpdateLeaderIcon();
    }

    public void MakeEmpty() {
        m_Holder.MakeEmpty();
        NGUITools.SetActive(m_LeaderObj,false);
    }

    public void UpdateLeaderIcon() {
        NGUITools.SetActive(m_LeaderObj, false);
    }
}
