/// <summary>
/// Card of the team list shown when a team is sent to a mine (Panel_SerachMine hands its prefab to
/// the team dialog): a card already working in a mine can't be picked.
/// </summary>
public class DeckItem_SwapMine : DeckItem_Select
{
    public override bool CanSelect()
    {
        return Card != null && Card.Info.CanMine;
    }
}
