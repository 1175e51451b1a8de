using UnityEngine;

/// <summary>
/// A lot of the guild auction: the item, its name and the highest bid; the bid button opens the bid
/// dialog.
/// </summary>
public class GuildMarketItem : MonoBehaviour
{
    [SerializeField]
    private BagShowItem m_Item;
    [SerializeField]
    private NGUILabel m_NameLab;
    [SerializeField]
    private NGUILabel m_PriceLab;
    [SerializeField]
    private XUIButton m_BidBtn;

    public GuildAuctionItem Info { get; private set; }

    void Start()
    {
        m_BidBtn.AddClickDelegate(BidDelegate);
    }

    public void Set(GuildAuctionItem info)
    {
        Info = info;
        m_Item.Set(info.ItemId, 0);
        m_NameLab.text = m_Item.ItemName;
        m_PriceLab.text = info.Price.ToString();
    }

    private void BidDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("GuildMarketAuction_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_GuildMarketAuction>("GuildMarketAuction_Dlg").Set(Info);
    }
}
