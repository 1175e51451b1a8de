using UnityEngine;

/// <summary>
/// A furnace material the guild has in stock (ore, crude oil, slag): its icon and the amount.
/// </summary>
public class GuildFurnanceMaterialItem : MonoBehaviour
{
    [SerializeField]
    private BagShowItem m_Item;
    [SerializeField]
    private NGUILabel m_NumLab;

    public void Set(int itemID, int num)
    {
        m_Item.Set(itemID, 0);
        m_NumLab.text = num.ToString();
    }
}
