using UnityEngine;

/// <summary>
/// Card of the card picker that answers a mine help request (Panel_SelectCard). A card already
/// working in a mine is marked busy, and CanUseFlag tells the picker to refuse it.
/// </summary>
public class DeckItem_SwapDeck_Mine : MonoBehaviour
{
    [SerializeField]
    private Cardholder m_CardHolder;
    [SerializeField]
    private GameObject m_BusyObj;

    public CardInfo Info { get; private set; }

    /// <summary>
    /// True when the card can't be chosen.
    /// </summary>
    public bool CanUseFlag { get; private set; }

    public void Set(CardInfo info)
    {
        Info = info;
        CanUseFlag = !info.CanMine;
        m_CardHolder.Set(info);
        NGUITools.SetActive(m_BusyObj, CanUseFlag);
    }
}
