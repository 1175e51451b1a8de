/// <summary>
/// UseItemData.ItemType of a fragment, whose MergeId names the item it merges into.
/// </summary>
public enum MergeItemType
{
    MERGE_ITEM = 16,
}
