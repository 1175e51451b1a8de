using UnityEngine;

/// <summary>
/// One offer of the VIP shop: the item, its price (the event price while an event runs), the VIP
/// level it needs, and a buy button that opens the purchase dialog until the buy limit is reached.
/// </summary>
public class ShopItem_VIP : MonoBehaviour
{
    [SerializeField]
    private BagShowItem m_BagShowItem;

    [SerializeField]
    private NGUILabel m_PriceLabel;

    [SerializeField]
    private NGUILabel m_VipLabel;

    [SerializeField]
    private GameObject m_NeedIconObj;

    [SerializeField]
    private XUIButton m_BuyBtn;

    private ShopItem_struct m_ShopInfo;

    private ShopHomeData m_ShopData;

    private bool m_Activite = false;

    void Start()
    {
        m_BuyBtn.AddClickDelegate(BuyDelegate);
    }

    public void Set(ShopItem_struct pShopInfo, bool pActivite)
    {
        m_ShopInfo = pShopInfo;
        m_Activite = pActivite;
        m_ShopData = DataManager.Instance.ShopHomeVIP.ContainsKey(pShopInfo.Id) ? DataManager.Instance.ShopHomeVIP[pShopInfo.Id] : null;
        if (m_ShopData == null)
        {
            m_BagShowItem.MakeEmpty();
            m_BuyBtn.isEnabled = false;
            return;
        }

        // ItemID 0 means the offer is a gift pack, shown by its GiftId.
        m_BagShowItem.Set(ShownItemID(), m_ShopData.Count);
        int price = m_Activite ? m_ShopData.Sgold : m_ShopData.Money;
        m_PriceLabel.text = price + GameEnum.GetMoneyType(2);
        if (m_VipLabel != null)
        {
            m_VipLabel.text = string.Format(StringLoc.Loc("tBuyItemNeedVIP"), m_ShopData.VipLevel);
        }
        UpdateIcon();
        InitState();
    }

    int ShownItemID()
    {
        return m_ShopData.ItemID != 0 ? m_ShopData.ItemID : m_ShopData.GiftId;
    }

    void InitState()
    {
        int limit = m_Activite ? m_ShopData.Ebuycount : m_ShopData.Normalbuycount;
        m_BuyBtn.isEnabled = m_ShopInfo.BuyCount < limit;
    }

    /// <summary>
    /// Offers are told apart by position and id together.
    /// </summary>
    public bool IsEqual(int pPosition, int pID)
    {
        return m_ShopInfo != null && m_ShopInfo.Postion == pPosition && m_ShopInfo.Id == pID;
    }

    public void UpdateBuyCount(int pBuyCount)
    {
        if (m_ShopInfo == null || m_ShopData == null)
        {
            return;
        }
        m_ShopInfo.BuyCount = pBuyCount;
        InitState();
    }

    /// <summary>
    /// Marks the item when the player needs it (for example to evolve a card).
    /// </summary>
    public void UpdateIcon()
    {
        if (m_ShopData == null || m_NeedIconObj == null)
        {
            return;
        }
        m_NeedIconObj.SetActive(CardTool.IsPlayerNeedItem(ShownItemID()));
    }

    public void MakeDestroy()
    {
        m_ShopInfo = null;
        m_ShopData = null;
        m_BagShowItem.MakeEmpty();
    }

    void BuyDelegate(GameObject gObj)
    {
        if (m_ShopInfo == null || m_ShopData == null)
        {
            return;
        }
        // The confirm dialog sends VipShop_buy; a gift during an event uses the dialog that also
        // shows the gift.
        string dialog = m_Activite && m_ShopData.ActivitiesGiveGiftId != 0 ? "BuyVIPItemReward_Dlg" : "BuyVIPItem_Dlg";
        PanelManagerCtrl.ShowDialog(dialog);
        PanelManagerCtrl.GetDialogComponent<Panel_BuyVIPItem>(dialog).Set(m_ShopInfo, ShopHomeType.ShopHomeType_VIP, m_Activite);
    }
}
