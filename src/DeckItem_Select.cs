using UnityEngine;

/// <summary>
/// One card of a selectable card list (CardSelectPanel and the team, evolve and swap dialogs): the
/// card, a selected mark, and a flag that marks a card already in an attack deck. The list decides
/// the selection; CanSelect lets a subclass refuse cards.
/// </summary>
public class DeckItem_Select : MonoBehaviour
{
    [SerializeField]
    protected Cardholder m_CardHolder;
    [SerializeField]
    protected GameObject m_SelectObj;
    [SerializeField]
    protected GameObject m_FlagObj;

    private bool m_IsSelected;

    /// <summary>
    /// The card face, created by Set; null before.
    /// </summary>
    public CardItem Card
    {
        get { return m_CardHolder.Card; }
    }

    public bool isSelected
    {
        get { return m_IsSelected; }
    }

    protected virtual void Start()
    {
    }

    protected virtual void OnDestroy()
    {
    }

    public virtual bool CanSelect()
    {
        return true;
    }

    public virtual void Set(CardInfo cardInfo)
    {
        m_CardHolder.Set(cardInfo);
        UpdateSelect();
    }

    /// <summary>
    /// Shows new data of the same card (after a level-up, an equip ...), keeping the selection.
    /// </summary>
    public void UpdateInfo(CardInfo cardInfo)
    {
        if (Card == null)
        {
            Set(cardInfo);
            return;
        }
        Card.Set(cardInfo);
        UpdateSelect();
    }

    public void Select(bool value)
    {
        m_IsSelected = value;
        NGUITools.SetActive(m_SelectObj, value);
    }

    /// <summary>
    /// Re-reads whether the card is in one of the player's attack decks, after the decks changed.
    /// </summary>
    public void UpdateSelect()
    {
        ShowFlag(Card != null && PlayerInfoDataTool.DeckValid(Card.Info));
    }

    public void ShowFlag(bool value)
    {
        NGUITools.SetActive(m_FlagObj, value);
    }
}
