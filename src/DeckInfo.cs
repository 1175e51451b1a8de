using System.Collections.Generic;

/// <summary>
/// A team: the cards in its positions (team slot 0 to GameEnum.TeamMaxNum - 1) and which position
/// leads. The cards are the CardInfo objects of PlayerInfomation.CardData, found by bag slot.
/// </summary>
public class DeckInfo
{
    public int ID;
    public int LeaderTeamSlot;
    public Dictionary<int, CardInfo> CardSlot = new Dictionary<int, CardInfo>();

    public CardInfo GetCard(int teamSlot)
    {
        CardInfo card;
        return CardSlot.TryGetValue(teamSlot, out card) ? card : null;
    }

    public CardInfo GetLeaderCard()
    {
        return GetCard(LeaderTeamSlot);
    }

    public bool IsLeaderCard(int teamSlot)
    {
        return teamSlot == LeaderTeamSlot && CardSlot.ContainsKey(teamSlot);
    }

    /// <summary>
    /// True when the card in the given bag slot is in the team.
    /// </summary>
    public bool IsHaveCard(int bagSlot)
    {
        foreach (CardInfo card in CardSlot.Values)
        {
            if (card.bagSlot == bagSlot)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsHaveCard(CardInfo info)
    {
        foreach (CardInfo card in CardSlot.Values)
        {
            if (card.IsEqual(info))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Puts the card of the given bag slot into a team position, as the server's deck lists it.
    /// A bag slot the player does not hold leaves the position empty.
    /// </summary>
    public void UpdateCardInfo(int teamSlot, SCardArrayCardInfo info)
    {
        UpdateCardInfoSlot(teamSlot, info.slot);
        if (info.isLeader)
        {
            LeaderTeamSlot = teamSlot;
        }
    }

    /// <summary>
    /// Swaps in the bag's current CardInfo for the card in the given bag slot, after it changed.
    /// </summary>
    public void UpdateCardInfo(int bagSlot)
    {
        CardInfo card;
        if (!PlayerInfomation.Instance.CardData.TryGetValue(bagSlot, out card))
        {
            return;
        }
        foreach (int teamSlot in new List<int>(CardSlot.Keys))
        {
            if (CardSlot[teamSlot].bagSlot == bagSlot)
            {
                CardSlot[teamSlot] = card;
            }
        }
    }

    public void UpdateCardInfoSlot(int teamSlot, int bagSlot)
    {
        CardInfo card;
        if (PlayerInfomation.Instance.CardData.TryGetValue(bagSlot, out card))
        {
            CardSlot[teamSlot] = card;
        }
        else
        {
            CardSlot.Remove(teamSlot);
        }
    }
}
