/*
 * Shows one event-shop offer and sends a purchase request for it. Set looks up the offer's
 * ShopEventData by Id to fill the item icon, both prices and the bought/limit counter. The click
 * handler sends the position and Id of the item stored by Set.
 */
using UnityEngine;

public class ActivityBuyItem : MonoBehaviour {
    [SerializeField]
    private NGUILabel m_NumText;
    [SerializeField]
    private NGUILabel m_OrigPrice;
    [SerializeField]
    private NGUILabel m_CurPrice;
    [SerializeField]
    private XUIButton m_BuyBtn;
    [SerializeField]
    private BagShowItem m_BagShowItem;

    private EventShopItem m_Item;

	// Use this for initialization
	void Start () {
        m_BuyBtn.AddClickDelegate(buyDelegate);
	}

    public void Set(EventShopItem item)
    {
        m_Item = item;
        ShopEventData shopData = DataManager.Instance.ShopEventData[m_Item.Id];
        m_BagShowItem.Set(shopData.ItemID, shopData.Count);
        string priceType = string.Empty;

        // Picks the currency tag placed in front of both prices; a MoneyType not listed here
        // leaves the prefix empty.
        switch(shopData.MoneyType)
        {
            case 99999:
                priceType = "[coin]";
                break;
            case 100000:
                priceType = "[gold]";
                break;
            case 100004:
                priceType = "[AC]";
                break;
            case 100002:
                priceType = "[BM]";
                break;
            case 100003:
                priceType = "[LM]";
                break;

        }
        m_OrigPrice.text = priceType + shopData.OrigPrice.ToString();
        m_CurPrice.text = priceType + shopData.Money.ToString();


        // Shows the bought count against the limit; for example, 2 of a limit of 3 reads "2/3".
        m_NumText.text = string.Format("{0}/{1}", item.BuyCount, shopData.BuyCount);
        // Buying is disabled once the bought count reaches the limit, for example at 3/3.
        if(item.BuyCount >= shopData.BuyCount)
        {
            m_BuyBtn.isEnabled = false;
        }
    }

    private void buyDelegate(GameObject obj)
    {
        // m_Item is the item from the last Set call, so Set must run before the button is clicked.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.EventShop_buy(m_Item.Postion,m_Item.Id));
    }
}
