using UnityEngine;

/// <summary>
/// A card of the collection that the player has not captured yet, shown through its fragments: the
/// card's icon (greyed while no fragment is held) and how many fragments the bag holds. A click
/// opens the merge dialog when there are enough fragments, otherwise the dialog that says where to
/// find more. The list hooks the row's button and calls CardInBagItemDelegate.
/// </summary>
public class CardInBagItem : MonoBehaviour
{
    [SerializeField]
    private NGUITexture m_Icon;
    [SerializeField]
    private NGUILabel m_NumLabel;

    private int m_DataID;
    private int m_FragmentID;
    private int m_Num;
    private int m_Slot = -1;

    /// <summary>
    /// Bag slot of the card's fragments, or -1 when none is held.
    /// </summary>
    public int Slot
    {
        get { return m_Slot; }
    }

    /// <summary>
    /// Item ID of the card's fragment (the card's MergeId in the item table).
    /// </summary>
    public int FragmentID
    {
        get { return m_FragmentID; }
    }

    /// <summary>
    /// cardID is a card table ID.
    /// </summary>
    public void Set(int cardID)
    {
        m_DataID = cardID;
        m_FragmentID = DataManager.Instance.ItemData.ContainsKey(cardID) ? DataManager.Instance.ItemData[cardID].MergeId : 0;
        m_Slot = CardTool.CardSlot(m_FragmentID);
        m_Num = PlayerInfoDataTool.CardNumInBag(m_FragmentID);

        PlayerInfoDataTool.LoadCardIcon(new CardInfo(cardID), m_Icon);
        m_Icon.shader = Shader.Find(m_Num > 0 ? "Unlit/Transparent Colored" : "Unlit/Transparent Colored Desaturate");

        if (DataManager.Instance.CardMergeData.ContainsKey(m_FragmentID))
        {
            m_NumLabel.text = string.Format("{0}/{1}", m_Num, DataManager.Instance.CardMergeData[m_FragmentID].MergeMaxNum);
        }
        else
        {
            m_NumLabel.text = string.Format("x{0}", m_Num);
        }
    }

    public int GetID()
    {
        return m_DataID;
    }

    public int GetClassState()
    {
        return CardTool.GetClassState(m_DataID);
    }

    public int ElementType()
    {
        return CardTool.CheckElementType(m_DataID);
    }

    public void CardInBagItemDelegate()
    {
        if (DataManager.Instance.CardMergeData.ContainsKey(m_FragmentID)
            && m_Num >= DataManager.Instance.CardMergeData[m_FragmentID].MergeMaxNum)
        {
            PanelManagerCtrl.ShowDialog("MergeFragmentCard_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_MergeFragment>("MergeFragmentCard_Dlg").Set(GameEnum.BAG_CARD, m_Slot);
        }
        else
        {
            PanelManagerCtrl.ShowDialog("FindFragmentCard_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_FindFragmentCard>("FindFragmentCard_Dlg").Set(m_FragmentID, m_Slot, GameEnum.BAG_CARD);
        }
    }
}
