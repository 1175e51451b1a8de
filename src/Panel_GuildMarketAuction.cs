/*
 * Dialog for bidding on one guild auction item. Set stores the item, pre-fills a bid one above its
 * current price and shows the player's guild contribution. The auction button then sends the typed
 * bid and closes the dialog.
 */
using UnityEngine;

public class Panel_GuildMarketAuction : MonoBehaviour
{
    [SerializeField]
    private NGUIInput m_PriceInput;
    [SerializeField]
    private XUIButton m_AuctionBtn;
    [SerializeField]
    private XUIButton m_BuyOutBtn;
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private NGUILabel m_Money;

    private GuildAuctionItem m_Info;

    void Start()
    {
        m_AuctionBtn.AddClickDelegate(auctionDelegate);
        m_BuyOutBtn.AddClickDelegate(buyoutDelegate);
        m_CloseBtn.AddClickDelegate(closeDelegate);
    }

    /// <summary>
    /// Must run before the auction button is used, since the bid is sent for m_Info; a price of 100
    /// pre-fills "101".
    /// </summary>
    public void Set(GuildAuctionItem item)
    {
        LogManager.Log_Debug(item.ItemId.ToString() + " " + DataManager.Instance.ItemData[item.ItemId].Name);
        m_Info = item;
        m_PriceInput.text = (item.Price + 1).ToString();
        Init();
    }

    private void Init()
    {
        m_Money.text = PlayerInfomation.Instance.Clan.MyDedicate.ToString();
    }

    private void auctionDelegate(GameObject obj)
    {
        // The typed text must hold a whole number within int range; otherwise no bid is
        // sent.
        int price;
        if (!int.TryParse(m_PriceInput.text, out price))
            return;
        // The bid targets the auction entry's Id, not its ItemId. A wait indicator is shown and
        // the dialog closes without waiting for the reply.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildAuctionPrice(m_Info.Id, price));
        PanelManagerCtrl.ShowWait();
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    private void buyoutDelegate(GameObject obj)
    { 
    }

    private void closeDelegate(GameObject obj)
    { 
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
