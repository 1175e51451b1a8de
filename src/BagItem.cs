using UnityEngine;

/// <summary>
/// An item icon with the amount beside it (an event currency the player holds, the cost of a
/// draw). Set leaves the amount blank when it is 0; UpdatebagitemNum always writes it, 0 included.
/// </summary>
public class BagItem : MonoBehaviour
{
    [SerializeField]
    private BagShowItem m_Item;
    [SerializeField]
    private NGUILabel m_NumLabel;

    public void Set(int id, int num)
    {
        m_Item.Set(id, 0);
        m_NumLabel.text = num > 0 ? num.ToString() : string.Empty;
    }

    public void UpdatebagitemNum(int num)
    {
        m_NumLabel.text = num.ToString();
    }
}
