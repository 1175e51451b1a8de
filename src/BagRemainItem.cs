using UnityEngine;

/// <summary>
/// A prize slot of the event gacha box: the item and how many of it are left in the box out of
/// how many it started with. Empty slots show nothing.
/// </summary>
public class BagRemainItem : MonoBehaviour
{
    [SerializeField]
    private BagShowItem m_Item;
    [SerializeField]
    private NGUILabel m_RemainLabel;
    [SerializeField]
    private GameObject m_SoldOutObj;

    public void Set(int itemID, int leftCount, int maxCount)
    {
        NGUITools.SetActive(gameObject, true);
        m_Item.Set(itemID, 0);
        m_RemainLabel.text = string.Format("{0}/{1}", leftCount, maxCount);
        NGUITools.SetActive(m_SoldOutObj, leftCount <= 0);
    }

    public void MakeEmpty()
    {
        m_Item.MakeEmpty();
        m_RemainLabel.text = string.Empty;
        NGUITools.SetActive(m_SoldOutObj, false);
    }
}
