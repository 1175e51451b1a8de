using System.Collections.Generic;

/// <summary>
/// One row of Stumbles.Sheet1: a card set and the bonus it gives for each number of its cards in
/// a team. Columns: 0 Id, 1 Cards (comma-separated card families, card ID / 1000), then a
/// type/description pair for 2, 3, 4 and 5 cards: 2-3, 4-5, 6-7, 8-9. A type of 0 means no bonus
/// at that count.
/// </summary>
public class CardSetEffectData
{
    const int FirstEffectColumn = 2;
    const int LeastCards = 2;

    public CardSetEffectData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        Cards = new List<int>();
        foreach (string family in itemInfoList[1].Split(','))
        {
            if (family.Length > 0)
            {
                Cards.Add(int.Parse(family));
            }
        }
        Effects = new Dictionary<int, CardSetEffect>();
        m_TableTypes = new Dictionary<int, int>();
        for (int column = FirstEffectColumn; column + 1 < itemInfoList.Length; column += 2)
        {
            int cardCount = LeastCards + (column - FirstEffectColumn) / 2;
            int type = int.Parse(itemInfoList[column]);
            m_TableTypes[cardCount] = type;
            Effects[cardCount] = new CardSetEffect { type = type, desc = itemInfoList[column + 1] };
        }
    }

    /// <summary>
    /// The bonus types as the table gives them, so a set the server switches off can be switched
    /// on again.
    /// </summary>
    private Dictionary<int, int> m_TableTypes;

    public int Id { get; private set; }

    public List<int> Cards { get; private set; }

    /// <summary>
    /// Number of the set's cards in the team to the bonus it gives.
    /// </summary>
    public Dictionary<int, CardSetEffect> Effects { get; private set; }

    /// <summary>
    /// Applies the server's state for this set from SAllBattleData: 0 switches every bonus off
    /// (type 0), any other value gives the table's bonuses.
    /// </summary>
    public void Set(int state)
    {
        foreach (KeyValuePair<int, int> pair in m_TableTypes)
        {
            Effects[pair.Key].type = state == 0 ? 0 : pair.Value;
        }
    }
}
